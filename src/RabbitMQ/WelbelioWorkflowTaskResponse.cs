/*
 * Records a task's outcome. ResponseId drives TaskExecutionMessage.Status: null means New, 0 or
 * more means Done and a negative value means Failure, while a ProcessScheduleDate makes it
 * Scheduled. There are three constructors: empty, from details (Id only), and a copy of another
 * response.
 */
using System;

namespace ZenneRel.RabbitMQ
{
    public class WelbelioWorkflowTaskResponse : WelbelioWorkflowTaskBase
    {
        private int? _responseId;
        private int? _responseObjectId;
        private int? _responseObjectTypeId;
        private string _responseText;
        private byte[] _responseData;
        private bool? _responseSystemError;
        private string _responseErrorMessage;
        private string _responseErrorStacktrace;
        private bool? _responseUserActionRequired;
        private string _responseUserActionRequiredMessagae;
        private int? _releaseCount;
        private DateTime? _processScheduleDate;
        private DateTime? _responseDate;
        /// <summary>
        /// A public field that defaults to true. The copy constructor does not copy it, so every
        /// copy starts with true.
        /// </summary>
        public bool ResponseSystemErrorIsRestartingProcess = true;

        public WelbelioWorkflowTaskResponse()
        { }

        /// <summary>
        /// Only the Id is taken; Parameters and all response fields stay unset.
        /// </summary>
        public WelbelioWorkflowTaskResponse(WelbelioWorkflowTaskDetails welbelioWorkflowTaskDetails)
        {
            Id = welbelioWorkflowTaskDetails.Id;
        }

        /// <summary>
        /// A shallow copy: ResponseData shares the same array, and the base Parameters list is not
        /// copied.
        /// </summary>
        public WelbelioWorkflowTaskResponse(WelbelioWorkflowTaskResponse taskResponse)
        {
            Id = taskResponse.Id;
            ResponseId = taskResponse.ResponseId;
            ResponseObjectId = taskResponse.ResponseObjectId;
            ResponseObjectTypeId = taskResponse.ResponseObjectTypeId;
            ResponseText = taskResponse.ResponseText;
            ResponseData = taskResponse.ResponseData;
            ResponseSystemError = taskResponse.ResponseSystemError;
            ResponseErrorMessage = taskResponse.ResponseErrorMessage;
            ResponseErrorStacktrace = taskResponse.ResponseErrorStacktrace;
            ResponseUserActionRequired = taskResponse.ResponseUserActionRequired;
            ResponseUserActionRequiredMessagae = taskResponse.ResponseUserActionRequiredMessagae;
            ReleaseCount = taskResponse.ReleaseCount;
            ProcessScheduleDate = taskResponse.ProcessScheduleDate;
            ResponseData = taskResponse.ResponseData;
            ResponseDate = taskResponse.ResponseDate;
        }

        /// <summary>
        /// A release send clears this, turning the status to New unless a schedule date is set.
        /// </summary>
        public int? ResponseId { get => _responseId; set => _responseId = value; }
        public int? ResponseObjectId { get => _responseObjectId; set => _responseObjectId = value; }
        public int? ResponseObjectTypeId { get => _responseObjectTypeId; set => _responseObjectTypeId = value; }
        public string ResponseText { get => _responseText; set => _responseText = value; }
        public byte[] ResponseData { get => _responseData; set => _responseData = value; }
        public bool? ResponseSystemError { get => _responseSystemError; set => _responseSystemError = value; }
        public string ResponseErrorMessage { get => _responseErrorMessage; set => _responseErrorMessage = value; }
        public string ResponseErrorStacktrace { get => _responseErrorStacktrace; set => _responseErrorStacktrace = value; }
        public bool? ResponseUserActionRequired { get => _responseUserActionRequired; set => _responseUserActionRequired = value; }
        public string ResponseUserActionRequiredMessagae { get => _responseUserActionRequiredMessagae; set => _responseUserActionRequiredMessagae = value; }
        /// <summary>
        /// Separate from the details' ReleaseCount, which is the one SendTaskExecutionMessage
        /// raises.
        /// </summary>
        public int? ReleaseCount { get => _releaseCount; set => _releaseCount = value; }
        /// <summary>
        /// When set, Status reads Scheduled whatever ResponseId holds, and a release built from
        /// this response takes the same date.
        /// </summary>
        public DateTime? ProcessScheduleDate { get => _processScheduleDate; set => _processScheduleDate = value; }
        /// <summary>
        /// SendTaskExecutionMessage stamps the current time here only when ResponseId is set, no
        /// release is given and this is still null.
        /// </summary>
        public DateTime? ResponseDate { get => _responseDate; set => _responseDate = value; }
    }

}
