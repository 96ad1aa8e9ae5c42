/*
 * Describes one task run. In the shown code, RabbitService fills its dates and names,
 * SendTaskExecutionMessage raises ReleaseCount and puts ProcessActionId into the routing key, and
 * TaskExecutionMessage derives durations from WorkerDateStart and ProcessDate.
 */
using System;

namespace ZenneRel.RabbitMQ
{

    public class WelbelioWorkflowTaskDetails : WelbelioWorkflowTaskBase
    {
        private DateTime _processDate;
        private int _processActionId;
        private string _processActionName;

        /// <summary>
        /// ProcessActionCode has no setter, so this public field is the only way to set the code.
        /// </summary>
        public int _processActionCode;
        private string _processActionText;
        private byte[] processActionData;
        private string _processModuleName;
        private int? _systemUserId;
        private string _externalUsername;
        private int? _processObjectId;
        private int? _processObjectTypeId;
        private int? processExecutionId;
        private DateTime? _workerDateStart;
        private DateTime? _workerDateEnd;
        private DateTime? _processScheduleDate;
        private int? _eventUserId;
        private int? _releaseCount;

        /// <summary>
        /// Not nullable: if never set, it holds DateTime.MinValue, which TotalProcessingTimeSeconds
        /// then subtracts.
        /// </summary>
        public DateTime ProcessDate { get => _processDate; set => _processDate = value; }
        /// <summary>
        /// Converted with ToString into the action code placeholder of the routing key, where the
        /// key has one.
        /// </summary>
        public int ProcessActionId { get => _processActionId; set => _processActionId = value; }
        public string ProcessActionName { get => _processActionName; set => _processActionName = value; }
        public int ProcessActionCode
        {
            get
            {
                return _processActionCode;
            }
        }
        public string ProcessActionText { get => _processActionText; set => _processActionText = value; }
        public byte[] ProcessActionData { get => processActionData; set => processActionData = value; }
        public string ProcessModuleName { get => _processModuleName; set => _processModuleName = value; }
        public int? SystemUserId { get => _systemUserId; set => _systemUserId = value; }
        public string ExternalUsername { get => _externalUsername; set => _externalUsername = value; }
        public int? ProcessObjectId { get => _processObjectId; set => _processObjectId = value; }
        public int? ProcessObjectTypeId { get => _processObjectTypeId; set => _processObjectTypeId = value; }
        public int? ProcessExecutionId { get => processExecutionId; set => processExecutionId = value; }
        /// <summary>
        /// A null value makes WorkerProcessingTimeMiliseconds return -1.
        /// </summary>
        public DateTime? WorkerDateStart { get => _workerDateStart; set => _workerDateStart = value; }
        public DateTime? WorkerDateEnd { get => _workerDateEnd; set => _workerDateEnd = value; }
        /// <summary>
        /// Status does not read this field; it checks the response's ProcessScheduleDate instead.
        /// </summary>
        public DateTime? ProcessScheduleDate { get => _processScheduleDate; set => _processScheduleDate = value; }
        public int? EventUserId { get => _eventUserId; set => _eventUserId = value; }
        public int? ProcessObject2Id { get; set; }
        public int? ProcessObjectType2Id { get; set; }
        public string FGUID { get; set; }
        public string ObjectJSON { get; set; }
        /// <summary>
        /// Raised once for each release sent, with null counting as 0. The response's own
        /// ReleaseCount is left unchanged.
        /// </summary>
        public int? ReleaseCount { get => _releaseCount; set => _releaseCount = value; }
    }

}
