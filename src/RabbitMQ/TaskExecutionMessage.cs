/*
 * Envelope of task details, response and sender identity. Its computed properties are evaluated
 * when read, which means at serialisation.
 */
using System;

namespace ZenneRel.RabbitMQ
{
    /// <summary>
    /// Envelope that is serialised to JSON and published. Its computed properties are included as
    /// well: DataContractJsonSerializer writes only read/write properties, hence their empty setters.
    /// </summary>
    public class TaskExecutionMessage
    {
        public TaskExecutionMessage()
        {
            // Set when the object is built, which in SendTaskExecutionMessage happens before
            // serialisation.
            SendingDate = DateTime.Now;
        }

        public WelbelioWorkflowTaskDetails TaskDetails { get; set; }
        public WelbelioWorkflowTaskResponse TaskResponse { get; set; }
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Ip { get; set; }
        public string WorkerName { get; set; }
        public string WorkerVersion { get; set; }
        public string DatabaseConfigurationName { get; set; }
        public DateTime SendingDate { get; set; }

        /// <summary>
        /// Checked in order: no details gives Unkown; no ResponseId and no schedule date gives New;
        /// a schedule date gives Scheduled; a ResponseId of 0 or more gives Done; a negative one
        /// gives Failure.
        /// </summary>
        public string Status { get => TaskDetails == null ? "Unkown" : (TaskResponse.ResponseId == null && TaskResponse.ProcessScheduleDate == null ? "New" : (TaskResponse.ProcessScheduleDate != null ? "Scheduled" : (TaskResponse.ResponseId >= 0 ? "Done" : (TaskResponse.ResponseId < 0 ? "Failure" : "Exception")))); set { } }
        /// <summary>
        /// Gives -1 without a start; otherwise the milliseconds from the start to the moment of
        /// reading, e.g. 1500 for a start 1.5 s earlier.
        /// </summary>
        public long WorkerProcessingTimeMiliseconds { get { return TaskDetails.WorkerDateStart == null ? -1 : (long)(DateTime.Now - TaskDetails.WorkerDateStart.GetValueOrDefault()).TotalMilliseconds; } set { } }
        /// <summary>
        /// Gives -1 when ResponseDate is null; otherwise the seconds from ProcessDate to
        /// ResponseDate, truncated, so 90.7 gives 90.
        /// </summary>
        public long TotalProcessingTimeSeconds { get { return (TaskDetails.ProcessDate != null && TaskResponse.ResponseDate != null) ? (long)(TaskResponse.ResponseDate - TaskDetails.ProcessDate).Value.TotalSeconds : -1; } set { } }
    }
}
