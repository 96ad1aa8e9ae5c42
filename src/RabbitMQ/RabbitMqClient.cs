/*
 * Holds one connection and one channel to a single broker. The constructor snapshots the static
 * RabbitMqConfiguration (host, credentials, port, timeout, exchange and routing key template) and
 * connects at once. The configuration must therefore be set first, and later changes don't affect
 * an existing client. Publish fills the key template for each message. Close tears down the
 * channel, then the connection, and rethrows the first error; the finalizer is a fallback.
 */
using System;
using System.Text;
using RabbitMQ.Client;

namespace ZenneRel.RabbitMQ
{
    public partial class RabbitMqClient
    {
        IConnectionFactory _factory;
        IConnection _connection;
        IModel _channel;
        /// <summary>
        /// Created once with Persistent set and reused for every publish.
        /// </summary>
        IBasicProperties _properties;

        string _exchange;
        string _routingKey;


        /// <summary>
        /// Passing true resets HostName to rabbit1, discarding a host the caller chose.
        /// CreateConnection throws when the broker can't be reached, so the caller gets an
        /// exception instead of a client.
        /// </summary>
        public RabbitMqClient(bool loadWorkflowConfig)
        {
            if (loadWorkflowConfig)
                InitConfiguration();

            _factory = new ConnectionFactory()
            {
                HostName = RabbitMqConfiguration.HostName,
                UserName = RabbitMqConfiguration.UserName,
                Password = RabbitMqConfiguration.Password,
                Port = RabbitMqConfiguration.Port,
                RequestedConnectionTimeout = new TimeSpan(RabbitMqConfiguration.RequestedConnectionTimeout)
            };

            _exchange = RabbitMqConfiguration.Exchange;
            _routingKey = RabbitMqConfiguration.RoutingKey;

            _connection = _factory.CreateConnection();

            _channel = _connection.CreateModel();

            _properties = _channel.CreateBasicProperties();
            _properties.Persistent = true;
        }

        /// <summary>
        /// The workflow configuration: the status brokers' settings, shared by every client.
        /// </summary>
        internal static void InitConfiguration()
        {
            RabbitMqConfiguration.RequestedConnectionTimeout = 20000000;
            // Publish fills the brace placeholders, and the empty segment after talderix stays
            // empty.
            RabbitMqConfiguration.RoutingKey = "p.talderix..{databasename}.{worker}.{system}.{actionCode}.{actionName}.0.1.{fguid}";
            RabbitMqConfiguration.HostName = "rabbit1.status-hub.example";
            RabbitMqConfiguration.Exchange = "talderix.workers.status.info";
            RabbitMqConfiguration.Port = 5672;
            RabbitMqConfiguration.UserName = "<RABBITMQ_USERNAME>";
            RabbitMqConfiguration.Password = "<RABBITMQ_PASSWORD>";
        }

        /// <summary>
        /// A null argument removes its placeholder. With databasename Db, workerName Sync,
        /// actionCode 7 and an empty actionName, the key is p.talderix..Db.Sync..7..0.1. A value
        /// containing dots adds segments.
        /// </summary>
        public void Publish(string message, string databasename, string workerName, string systemName = null, string actionCode = null, string actionName = null, string fguid = null)
        {
            byte[] messagebuffer = Encoding.UTF8.GetBytes(message);

            string routingKey = _routingKey
                .Replace("{worker}", workerName)
                .Replace("{databasename}", databasename)
                .Replace("{system}", systemName)
                .Replace("{actionCode}", actionCode)
                .Replace("{actionName}", actionName)
                .Replace("{fguid}", fguid);

            _channel.BasicPublish(_exchange, routingKey, _properties, messagebuffer);
        }

        /// <summary>
        /// Each step has its own try, so a failure in one doesn't skip the rest. All errors are
        /// logged, and the first is rethrown after every step has run.
        /// </summary>
        public void Close()
        {
            Exception firstException = null;

            try
            {
                if (_channel != null)
                {
                    if (_channel.IsOpen)
                    {
                        _channel.Close();
                    }
                    _channel.Dispose();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                if (firstException == null)
                    firstException = e;
            }

            try
            {
                if (_connection != null && _connection.IsOpen)
                {
                    // Waits up to 2 seconds (20000000 ticks) for the close.
                    _connection.Close(new TimeSpan(20000000));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                if (firstException == null)
                    firstException = e;
            }

            try
            {
                _connection?.Dispose();
            }
            catch (Exception e)
            {
                if (firstException == null)
                    firstException = e;
                Console.WriteLine(e.ToString());
            }
            finally
            {
                if (firstException != null)
                {
                    throw firstException;
                }
            }


        }
        /// <summary>
        /// Runs at collection even after Close; the connection is then no longer open, so only
        /// Dispose runs again. All errors are swallowed.
        /// </summary>
        ~RabbitMqClient()
        {
            try
            {
                if (_connection != null)
                {
                    if (_connection.IsOpen)
                    {
                        _connection.Close();
                    }
                    _connection.Dispose();
                }
            }
            catch (Exception)
            { }
        }
    }
}
