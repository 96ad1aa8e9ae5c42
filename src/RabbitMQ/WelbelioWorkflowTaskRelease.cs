/*
 * Carries the error and reschedule details of a task handed back. It is built either empty or from
 * a response.
 */
using System;

namespace ZenneRel.RabbitMQ
{
    public class WelbelioWorkflowTaskRelease : WelbelioWorkflowTaskBase
    {
        private string _releaseErrorMessage;
        private string _releaseErrorStacktrace;
        private DateTime? _processScheduleDate;

        public WelbelioWorkflowTaskRelease()
        { }

        /// <summary>
        /// Copies Id, error text and schedule date, then appends ResponseText unless it is blank.
        /// An error of Timeout with text retry gives Timeout; RT: retry. A null error gives RT:
        /// retry, and an empty error gives ; RT: retry.
        /// </summary>
        public WelbelioWorkflowTaskRelease(WelbelioWorkflowTaskResponse welbelioWorkflowTaskResponse)
        {
            Id = welbelioWorkflowTaskResponse.Id;
            ReleaseErrorMessage = welbelioWorkflowTaskResponse.ResponseErrorMessage;
            ReleaseErrorStacktrace = welbelioWorkflowTaskResponse.ResponseErrorStacktrace;
            ProcessScheduleDate = welbelioWorkflowTaskResponse.ProcessScheduleDate;
            if (!string.IsNullOrWhiteSpace(welbelioWorkflowTaskResponse.ResponseText))
            {
                if (ReleaseErrorMessage == null)
                    ReleaseErrorMessage = "RT: " + welbelioWorkflowTaskResponse.ResponseText;
                else
                    ReleaseErrorMessage += "; RT: " + welbelioWorkflowTaskResponse.ResponseText;
            }

        }

        public string ReleaseErrorMessage { get => _releaseErrorMessage; set => _releaseErrorMessage = value; }
        public string ReleaseErrorStacktrace { get => _releaseErrorStacktrace; set => _releaseErrorStacktrace = value; }
        public DateTime? ProcessScheduleDate { get => _processScheduleDate; set => _processScheduleDate = value; }
    }

}
