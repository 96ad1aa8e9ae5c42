/*
 * Publishes task execution status as JSON to one of three status brokers. The constructor captures
 * the machine name, the first IPv4 address, the entry assembly name and the Windows user, then
 * resets the shared RabbitMqConfiguration without connecting. SendTaskExecutionMessage wraps the
 * caller's objects in a TaskExecutionMessage and serialises it. It then tries hosts rabbit1 to
 * rabbit3 on a cached RabbitMqClient until one publish succeeds, and pauses sending after repeated
 * failures.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Security.Principal;
using System.Text;

namespace ZenneRel.RabbitMQ
{
    public class RabbitMQTaskService
    {
        /// <summary>
        /// Counts calls in which every host failed, once per call, and any successful publish
        /// resets it to 0.
        /// </summary>
        int _sendingRabbitMQAttemptsFailed = 0;
        /// <summary>
        /// Time of the last failed host attempt, or null after a success. The initial value alone
        /// triggers nothing, since the pause also needs 5 failures.
        /// </summary>
        DateTime? _lastSendedToRabbitMQFailed = DateTime.Now;
        private RabbitMqClient _client = null;

        private string _hostName;
        private string _ip;
        private string _workerName;
        private string _databaseConfigurationName;

        private string _localUser;

        /// <summary>
        /// Exceptions from GetLocalIPAddress propagate out of the constructor. InitConfiguration
        /// overwrites every shared setting, including a RoutingKey set before this call.
        /// </summary>
        public RabbitMQTaskService(bool getDatabaseByCurrentConnectionString)
        {
            _hostName = Environment.GetEnvironmentVariable("COMPUTERNAME");
            _ip = GetLocalIPAddress();

            // GetEntryAssembly may return null, and then the name stays null. A path ending in
            // My.Worker.exe gives MyWorker.
            var assembly = Assembly.GetEntryAssembly();
            // The extension is cut first, then dots are removed from the file name, so that the worker
            // name, once placed in the routing key, adds no segments.
            _workerName = Path.GetFileNameWithoutExtension(assembly != null && !string.IsNullOrWhiteSpace(assembly.Location) ? assembly.Location : null)?.Replace(".", "");

            _localUser = WindowsIdentity.GetCurrent().Name;

            RabbitMqClient.InitConfiguration();
            _client = null;
        }

        public RabbitMQTaskService() : this(true)
        { }

        /// <summary>
        /// Never throws: any failure returns null. The passed details and response are changed in
        /// place, and the caller sees those changes.
        /// </summary>
        public TaskExecutionMessage SendTaskExecutionMessage(WelbelioWorkflowTaskDetails taskDetails, WelbelioWorkflowTaskResponse response, string workerName, string databseName, WelbelioWorkflowTaskRelease taskRelease, string workerVersion)
        {
            try
            {
                // The envelope references taskDetails and response, so the edits below still reach
                // the JSON, which is written afterwards.
                var taskExecutionMessage = new TaskExecutionMessage
                {
                    TaskResponse = response,
                    TaskDetails = taskDetails,
                    HostName = _hostName,
                    UserName = _localUser,
                    Ip = _ip,
                    WorkerName = string.IsNullOrWhiteSpace(workerName) ? _workerName : workerName,
                    WorkerVersion = workerVersion,
                    DatabaseConfigurationName = string.IsNullOrWhiteSpace(databseName) ? _databaseConfigurationName : databseName
                };

                // Only a finished response gets a response date. A "New" response, released ones
                // included, keeps it null.
                if (response.ResponseId != null && taskRelease == null)
                    if (response.ResponseDate == null)
                        response.ResponseDate = DateTime.Now;

                // ReleaseCount treats null as 0, so null becomes 1 and 2 becomes 3. Clearing
                // ResponseId makes Status read New, or Scheduled when the response has a
                // ProcessScheduleDate.
                if (taskRelease != null)
                {
                    taskDetails.ReleaseCount = (taskDetails.ReleaseCount ?? 0) + 1;
                    response.ResponseErrorMessage = taskRelease.ReleaseErrorMessage;
                    response.ResponseErrorStacktrace = taskRelease.ReleaseErrorStacktrace;
                    response.ResponseId = null;
                }
                string json = null;

                var serializer = new DataContractJsonSerializer(typeof(TaskExecutionMessage), new DataContractJsonSerializerSettings { DateTimeFormat = new System.Runtime.Serialization.DateTimeFormat("o") });

                MemoryStream stream = new MemoryStream();
                serializer.WriteObject(stream, taskExecutionMessage);
                stream.Position = 0;
                json = new StreamReader(stream).ReadToEnd();

                try
                {
                    // Once 5 or more calls have failed, a call within 10 minutes of the last
                    // failure is refused and the counter is not raised. For example, a call 7
                    // minutes later is refused, while one 11 minutes later tries all hosts again;
                    // a new failure restarts the wait.
                    if (_sendingRabbitMQAttemptsFailed >= 5 && _lastSendedToRabbitMQFailed != null)
                    {
                        if ((DateTime.Now - _lastSendedToRabbitMQFailed.Value).TotalMinutes < 10)
                            throw new Exception("Task execution message sending to RabbitMQ is stopped for 10 minutes");
                    }

                    var errorDetails = new StringBuilder();
                    for (int i = 1; i <= 3; i++)
                    {
                        // HostName matters only when _client is null, because the client
                        // constructor reads it; a cached client keeps the host it was opened on.
                        RabbitMqConfiguration.HostName = "rabbit" + i.ToString() + ".status-hub.example";
                        try
                        {
                            if (_client == null)
                            {
                                _client = new RabbitMqClient(false);
                            }
                            // ProcessActionId fills the action code segment, and the null system
                            // and fguid arguments remove those placeholders.
                            _client.Publish(json, taskExecutionMessage.DatabaseConfigurationName, taskExecutionMessage.WorkerName, null, taskExecutionMessage.TaskDetails.ProcessActionId.ToString(), "", null);
                            _sendingRabbitMQAttemptsFailed = 0;
                            _lastSendedToRabbitMQFailed = null;

                            break;
                        }
                        catch (Exception ex)
                        {
                            errorDetails.AppendLine($"{RabbitMqConfiguration.HostName}: {ex.Message}");
                            if (_client != null)
                            {
                                // Close writes its own errors to the console; the dead client is
                                // dropped either way and the next host is tried.
                                try { _client.Close(); } catch (Exception) { }
                                _client = null;
                            }
                            // This stays set after the loop only if no later host succeeded, which
                            // the check below relies on.
                            _lastSendedToRabbitMQFailed = DateTime.Now;
                        }
                    }

                    if (_lastSendedToRabbitMQFailed != null)
                    {
                        _sendingRabbitMQAttemptsFailed++;
                        throw new Exception("All rabbits not responding. Publish details: " + errorDetails.ToString());
                    }
                }
                catch (Exception exc)
                {
                    // Both the pause exception and the all-hosts exception end here: they are
                    // logged and the call returns null.
                    Console.WriteLine("Error in sending task execution info to Rabbit: " + exc);
                    return null;
                }
                return taskExecutionMessage;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Close()
        {
            if (_client != null)
                _client.Close();
        }

        /// <summary>
        /// Returns the first IPv4 address that DNS lists for this machine's name; with none,
        /// construction fails.
        /// </summary>
        private static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }
    }
}
