/*
 * An ordered list of polling steps, built up by appending single steps or all the steps of another
 * procedure.
 */
using System.Collections.Generic;

namespace Melmetix.Core
{
    public class PollingProcedureImpl : PollingProcedure
    {
        private List<PollingStep> procedure;

        public PollingProcedureImpl()
        {
            this.procedure = new List<PollingStep>();
        }

        public PollingProcedureImpl(List<PollingStep> steps)
        {
            // Copies the given list, so later changes to it do not reach this procedure.
            this.procedure = new List<PollingStep>(steps);
        }

        public void Append(PollingStep step)
        {
            this.procedure.Add(step);
        }

        public void Append(PollingProcedure p)
        {
            this.procedure.AddRange(p.GetAll());
        }

        public int Count
        {
            get
            {
                return this.procedure.Count;
            }
        }

        public PollingStep Step(int index)
        {
            return this.procedure[index];
        }

        public List<PollingStep> GetAll()
        {
            // Returns the internal list itself, so changes made through it change this procedure.
            return this.procedure;
        }
    }
}
