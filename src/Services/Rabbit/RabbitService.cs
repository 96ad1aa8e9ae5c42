/*
 * Sends login and logout status messages through one static RabbitMQTaskService. The static
 * constructor prepares the key template and the service, and SetRoutingKey fills that template and
 * stores it in the shared configuration. Each send recreates the service if it is gone and
 * restores the stored key, then publishes. It always closes the service afterwards, so every later
 * send opens a fresh connection. No error reaches the caller.
 */
using System;
using System.Diagnostics;
using ZenneRel.RabbitMQ;

namespace ZenneRel.Services.Rabbit
{
    class RabbitService
    {
        private static RabbitMQTaskService _rabbitMQTaskService;
        /// <summary>
        /// Dot-separated segments: p, talderix, HASP, company, program, ERP, an empty segment, 0, 1
        /// and a trailing empty segment.
        /// </summary>
        private static readonly string _routingKey;

        /// <summary>
        /// Building the service runs InitConfiguration. Once the service is built, the shared key
        /// is the workflow template until SetRoutingKey stores this one.
        /// </summary>
        static RabbitService()
        {
            _routingKey = "p.talderix.[UnsetHASP].[UnsetCompanyName].[UnsetProgram].ERP..0.1.";
            Init();
        }

        /// <summary>
        /// A failed construction, such as one with no IPv4 address, leaves the field null, and
        /// SendInfo tries again.
        /// </summary>
        private static void Init()
        {
            try
            {
                _rabbitMQTaskService = new RabbitMQTaskService(false);
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// Each call starts from the template, so a blank argument leaves its bracket placeholder.
        /// Dots become underscores in company and program but not in hasp: H1, Acme.Ltd and App
        /// give p.talderix.H1.Acme_Ltd.App.ERP..0.1.
        /// </summary>
        public static void SetRoutingKey(string hasp, string companyName, string programId)
        {
            var routingKey = _routingKey;
            if (!string.IsNullOrWhiteSpace(hasp))
            {
                routingKey = routingKey.Replace("[UnsetHASP]", hasp);
            }

            if (!string.IsNullOrWhiteSpace(companyName))
            {
                routingKey = routingKey.Replace("[UnsetCompanyName]", companyName.Replace(".", "_"));
            }

            if (!string.IsNullOrWhiteSpace(programId))
            {
                routingKey = routingKey.Replace("[UnsetProgram]", programId.Replace(".", "_"));
            }

            // This assignment only changes the shared configuration. RabbitMQTaskService's
            // constructor assigns its own RoutingKey (SendInfo puts this one back), and the client
            // reads the key when it is created.
            RabbitMqConfiguration.RoutingKey = routingKey;
        }


        /// <summary>
        /// A responseId of 0 or more yields status Done, and a negative one yields Failure. The
        /// worker name falls back to the entry assembly's. The response date is already set, so it
        /// isn't stamped again.
        /// </summary>
        private static void SendInfo(string actionName, int responseId, string message, string errorMessage, string stackTrace, DateTime? start)
        {
            try
            {
                if (_rabbitMQTaskService == null)
                {
                    // The new service's constructor overwrites the key SetRoutingKey set; it is put back.
                    var routingKey = RabbitMqConfiguration.RoutingKey;
                    Init();
                    RabbitMqConfiguration.RoutingKey = routingKey;
                }
                // The process id serves as the Id of both the details and the response.
                int id = Process.GetCurrentProcess().Id;


                var welbelioWorkflowTaskDetails = GetWelbelioWorkflowTaskDetailsTemplate(start);
                welbelioWorkflowTaskDetails.ProcessActionName = actionName;
                welbelioWorkflowTaskDetails.ProcessModuleName = "ZenneRel";
                welbelioWorkflowTaskDetails.ExternalUsername = "";
                welbelioWorkflowTaskDetails.Id = id;

                var welbelioWorkflowTaskResponse = GetWelbelioWorkflowTaskResponseTemplate();
                welbelioWorkflowTaskResponse.ResponseId = responseId;
                welbelioWorkflowTaskResponse.Id = id;
                welbelioWorkflowTaskResponse.ResponseText = message;
                welbelioWorkflowTaskResponse.ResponseErrorMessage = errorMessage;
                welbelioWorkflowTaskResponse.ResponseErrorStacktrace = stackTrace;

                // Index 3 is the fourth dot-separated segment of the key. In the template that is
                // the company-name position, for example "p.talderix.H1.Acme_Ltd..." gives
                // "Acme_Ltd". If RoutingKey is unset, its getter throws, and the catch below
                // swallows it.
                _rabbitMQTaskService.SendTaskExecutionMessage(welbelioWorkflowTaskDetails, welbelioWorkflowTaskResponse, null, RabbitMqConfiguration.RoutingKey.Split('.')[3], null, Settings.AOCVersion);
            }
            catch (Exception)
            {
            }
            finally
            {
                // When the close succeeds, the service is discarded along with its failure
                // counter, so the pause after five failures does not carry over to the next send.
                Close();
            }
        }

        /// <summary>
        /// A null start means now for both start dates, which makes the reported processing times
        /// close to zero.
        /// </summary>
        private static WelbelioWorkflowTaskDetails GetWelbelioWorkflowTaskDetailsTemplate(DateTime? start)
        {
            var welbelioWorkflowTaskDetails = new WelbelioWorkflowTaskDetails();
            welbelioWorkflowTaskDetails.ProcessDate = start ?? DateTime.Now;
            welbelioWorkflowTaskDetails.WorkerDateStart = start ?? DateTime.Now;
            welbelioWorkflowTaskDetails.WorkerDateEnd = DateTime.Now;
            welbelioWorkflowTaskDetails.Id = 0;
            return welbelioWorkflowTaskDetails;
        }

        public static void SendLoginInfo(int responseId, string message, string errorMessage, string stackTrace, DateTime? start)
        {
            SendInfo("Login - ERP", responseId, message, errorMessage, stackTrace, start);
        }

        public static void SendLogoutInfo(int responseId, string message, string errorMessage, string stackTrace, DateTime? start)
        {
            SendInfo("Logout - ERP", responseId, message, errorMessage, stackTrace, start);
        }

        /// <summary>
        /// ResponseDate is fixed here, so TotalProcessingTimeSeconds counts the seconds from the
        /// start to this moment, e.g. 30 for a start 30 seconds earlier.
        /// </summary>
        private static WelbelioWorkflowTaskResponse GetWelbelioWorkflowTaskResponseTemplate()
        {
            var welbelioWorkflowTaskResponse = new WelbelioWorkflowTaskResponse();
            welbelioWorkflowTaskResponse.ResponseDate = DateTime.Now;
            welbelioWorkflowTaskResponse.ResponseText = "";
            welbelioWorkflowTaskResponse.Id = 0;
            return welbelioWorkflowTaskResponse;
        }

        /// <summary>
        /// If the service's Close throws, the field keeps its reference and the error is swallowed.
        /// </summary>
        public static void Close()
        {
            try
            {
                if (_rabbitMQTaskService != null)
                {
                    _rabbitMQTaskService.Close();
                    _rabbitMQTaskService = null;
                }
            }
            catch (Exception)
            { }
        }
    }
}
