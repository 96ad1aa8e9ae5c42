/*
 * Holds process-wide static broker settings. RabbitMqClient's constructor reads them, and
 * InitConfiguration, RabbitMQTaskService's host loop and RabbitService change them. The string
 * getters throw, naming the property in the message, when the value is null, empty or whitespace.
 * The int getters replace a value of 0 or less with a default and store it. No locking guards
 * these statics.
 */
namespace ZenneRel.RabbitMQ
{
    public class RabbitMqConfiguration
    {

        private static string _routingKey;
        /// <summary>
        /// RabbitService splits this to get the company segment, so a blank key makes that send
        /// fail inside its catch.
        /// </summary>
        public static string RoutingKey
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_routingKey))
                    throw new System.Exception("Nie podano RoutingKey");
                return _routingKey;
            }
            set
            {
                _routingKey = value;
            }
        }

        private static string _hostName;
        /// <summary>
        /// RabbitMQTaskService sets this on every host attempt.
        /// </summary>
        public static string HostName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_hostName))
                    throw new System.Exception("Nie podano HostName");
                return _hostName;
            }
            set
            {
                _hostName = value;
            }
        }



        private static string _password;
        public static string Password
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_password))
                    throw new System.Exception("Nie podano Password");
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        private static string _userName;
        public static string UserName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_userName))
                    throw new System.Exception("Nie podano UserName");
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        private static string _exchange;
        public static string Exchange
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_exchange))
                    throw new System.Exception("Nie podano Exchange");
                return _exchange;
            }
            set
            {
                _exchange = value;
            }
        }

        /// <summary>
        /// 5672 is the standard AMQP port, and 0 or a negative value falls back to it.
        /// </summary>
        private static int _port;
        public static int Port
        {
            get
            {
                if (_port <= 0)
                    _port = 5672;
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        /// <summary>
        /// The value is in TimeSpan ticks; 20000000, the default for 0 or less, is 2 seconds.
        /// </summary>
        private static int _requestedConnectionTimeout;
        public static int RequestedConnectionTimeout
        {
            get
            {
                if (_requestedConnectionTimeout <= 0)
                    _requestedConnectionTimeout = 20000000;
                return _requestedConnectionTimeout;
            }
            set
            {
                _requestedConnectionTimeout = value;
            }
        }

    }
}
