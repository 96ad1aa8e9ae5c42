/*
 * Holds one named process parameter, with typed value slots and an Out flag.
 */
using System;

namespace ZenneRel.RabbitMQ
{
    public class WelbelioWorkflowProcessParameter
    {
        public int Id { get; set; }
        public string ProcessDefinitionParameterName { get; set; }
        public string ActionParameterName { get; set; }
        public string ValueString { get; set; }
        public int? ValueInteger { get; set; }
        /// <summary>
        /// Read-only and derived from ValueInteger: 1 gives true, any other number gives false, and
        /// null stays null.
        /// </summary>
        public bool? ValueBoolean
        {
            get
            {
                if (ValueInteger.HasValue)
                    return ValueInteger.Value == 1;

                return null;
            }
        }
        public decimal? ValueNumeric { get; set; }
        public DateTime? ValueDateTime { get; set; }
        public bool Out { get; set; }

        public WelbelioWorkflowProcessParameterType Type { get; set; }

    }
}
