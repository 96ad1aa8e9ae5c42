/*
 * Base for task details, responses and releases: an Id and a parameter list, which stays null
 * unless assigned.
 */
using System.Collections.Generic;

namespace ZenneRel.RabbitMQ
{
    public class WelbelioWorkflowTaskBase
    {
        private int _id;
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public List<WelbelioWorkflowProcessParameter> Parameters { get; set; }

    }

}
