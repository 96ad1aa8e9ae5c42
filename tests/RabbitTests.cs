/*
 * Checks the status messages the services publish to a RabbitMQ topic exchange. Each test first
 * opens a StatusQueue, which binds a fresh broker-named queue to that exchange, then drives a
 * service, then pulls messages one at a time with Next and compares the routing key and the JSON
 * text. The queue must exist before anything is published, because a topic exchange drops any
 * message that no bound queue matches.
 */
using System;
using System.Text;
using System.Threading;
using RabbitMQ.Client;
using Xunit;
using ZenneRel.RabbitMQ;

namespace ZenneRel.Tests
{
    /// <summary>
    /// Status messages on the broker .ci/run starts: each test binds its own queue to the exchange
    /// the code publishes to and reads what arrives.
    /// </summary>
    public class RabbitTests
    {
        [Fact]
        public void TaskExecutionMessage_ArrivesWithKeyAndStatus()
        {
            using (var queue = new StatusQueue())
            {
                var service = new RabbitMQTaskService(false);
                var details = new WelbelioWorkflowTaskDetails { ProcessActionId = 7, ProcessActionName = "Import zamowien" };
                // A ResponseId of 0 is expected to come out as Status Done and -1 as Failure, and
                // both sends must return a non-null result.
                Assert.NotNull(service.SendTaskExecutionMessage(details, new WelbelioWorkflowTaskResponse { ResponseId = 0, ResponseText = "Zapisano" }, "Importer", "FirmaRabbit", null, "1.0"));
                Assert.NotNull(service.SendTaskExecutionMessage(details, new WelbelioWorkflowTaskResponse { ResponseId = -1 }, "Importer", "FirmaRabbit", null, "1.0"));
                service.Close();

                // Messages are read from the one queue in publish order, so the first Next returns
                // the successful send, and only that message's routing key and fields are checked
                // in full.
                var (key, json) = queue.Next();
                Assert.Equal("p.talderix..FirmaRabbit.Importer..7..0.1.", key);
                Assert.Contains("\"ProcessActionName\":\"Import zamowien\"", json);
                Assert.Contains("\"ResponseText\":\"Zapisano\"", json);
                Assert.Contains("\"Status\":\"Done\"", json);
                Assert.Contains("\"Status\":\"Failure\"", queue.Next().Json);
            }
        }

        [Fact]
        public void ErpLoginAndLogout_EachReportWithKeyCompanyAndProgram()
        {
            using (var queue = new StatusQueue())
            {
                // The stand-in has no HASP key (0), so the licence check refuses the program, and
                // the login reports its failure and logs out; twice in a row.
                var service = new ZenneRelService();
                // Each of the two logins must throw with the same message and still publish a
                // Login report and a Logout report, which gives the four messages read below in
                // that order.
                for (int i = 0; i < 2; i++)
                    Assert.Equal("Brak klucza hasp", Assert.Throws<Exception>(() =>
                        service.Login("RabbitTests", "ADMIN", "", "RabbitLogin", ErpTestService.OptimaFolder, null, out _)).Message);

                foreach (var action in new[] { "Login - ERP", "Logout - ERP", "Login - ERP", "Logout - ERP" })
                {
                    var (key, json) = queue.Next();
                    Assert.Equal("p.talderix.0.RabbitLogin.RabbitTests.ERP..0.1.", key);
                    Assert.Contains("\"ProcessActionName\":\"" + action + "\"", json);
                    Assert.Contains("\"DatabaseConfigurationName\":\"RabbitLogin\"", json);
                    // xunit runs the tests in an application domain with no entry assembly: the name stays null.
                    Assert.Contains("\"WorkerName\":null", json);
                }
            }
        }

        private sealed class StatusQueue : IDisposable
        {
            /// <summary>
            /// This must be the exchange the services publish to. Declaring it again with the same
            /// type and durability has no effect, but different settings make the broker refuse the
            /// declare.
            /// </summary>
            private const string Exchange = "talderix.workers.status.info";
            private readonly IConnection connection;
            private readonly IModel channel;
            private readonly string name;

            public StatusQueue()
            {
                connection = new ConnectionFactory { HostName = "rabbit1.status-hub.example", UserName = "<RABBITMQ_USERNAME>", Password = "<RABBITMQ_PASSWORD>" }.CreateConnection();
                channel = connection.CreateModel();
                channel.ExchangeDeclare(Exchange, ExchangeType.Topic, durable: true);
                // With no arguments, QueueDeclare lets the broker pick the name and makes the
                // queue exclusive and auto-delete, so it goes away when Dispose closes the
                // connection. The # pattern matches every routing key.
                name = channel.QueueDeclare().QueueName;
                channel.QueueBind(name, Exchange, "#");
            }

            /// <summary>
            /// BasicGet returns null on an empty queue, so this polls: 100 tries 100 ms apart give
            /// a message about ten seconds to arrive. Auto-ack removes each message as it is read,
            /// so successive calls return successive messages.
            /// </summary>
            public (string Key, string Json) Next()
            {
                for (int i = 0; i < 100; i++)
                {
                    var message = channel.BasicGet(name, true);
                    if (message != null)
                        return (message.RoutingKey, Encoding.UTF8.GetString(message.Body.ToArray()));
                    Thread.Sleep(100);
                }
                throw new TimeoutException("Brak komunikatu w kolejce");
            }

            public void Dispose() => connection.Close();
        }
    }
}
