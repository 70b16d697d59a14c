/*
 * Names one numeric value of ConverterSettings and gives a function that pulls it out as an
 * option. The display name defaults to the key name. Equality, hashing and ToString use only the
 * two names, so two fields with equal names but different extractors compare equal.
 */
using System;

using Melmetix.Util;

namespace Melmetix.Core.Entity
{
	public class ConverterSettingField : IEquatable<ConverterSettingField>
	{
		private string name;
		private string displayName;
		private Func<ConverterSettings, Option<double>> extractor;
		
		public ConverterSettingField(string name, Func<ConverterSettings, Option<double>> extractor)
		{
			this.name = name;
			// With no display name given, the key name is shown.
			this.displayName = name;
			this.extractor = extractor;
		}
		public ConverterSettingField(string name, string displayName, Func<ConverterSettings, Option<double>> extractor)
		{
			this.name = name;
			this.displayName = displayName;
			this.extractor = extractor;
		}
		
		public string Name
		{
			get { return name; }
		}
		public string DisplayName
		{
			get { return displayName; }
		}
		
		public Option<double> Extract(ConverterSettings settings)
		{
			return extractor.Invoke(settings);
		}
		
		
		//Object method
		public override bool Equals(object obj)
		{
			// Null or any other type is unequal; a matching object goes on to the typed comparison
			// below.
			if (obj == null || !(obj is ConverterSettingField))
			{
				return false;
			}
			
			return Equals(obj as ConverterSettingField);
		}
		
		public bool Equals(ConverterSettingField other)
		{
			// Compares name and displayName only; the extractor is ignored.
			return new Capgemini.CommonObjectUtils.EqualsBuilder()
				.Append(name, other.name)
				.Append(displayName, other.displayName)
				.IsEquals;
		}
		
		public override int GetHashCode()
		{
			// Hashes the same two fields that Equals compares, so equal fields give equal hashes.
			return new Capgemini.CommonObjectUtils.HashCodeBuilder()
				.Append(name)
				.Append(displayName)
				.GetHashCode();
		}
		
		public override string ToString()
		{
			return new Capgemini.CommonObjectUtils.ToStringBuilder(this)
				.Append("Name", name)
				.Append("Display Name", displayName)
				.ToString();
		}
	}
}
