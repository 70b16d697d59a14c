/*
 * Two kinds of action, told apart: polling and all others.
 */
namespace Melmetix.Core
{
	public enum ActionType
	{
		POLLING,
		OTHERS
	}
}
