/*
 * Generic result wrapper holding a success flag, the payload, a Polish error message, an error
 * code, a trace id and an optional HTTP status, serializable by DataContract.
 */
using System.Net;
using System.Runtime.Serialization;

namespace Infra.NFK.KSeF
{
   [DataContract]
   public class KseferyResult<T>
   {
      [DataMember] public bool Success { get; set; }
      [DataMember] public T Data { get; set; }
      [DataMember] public string ErrorMessagePl { get; set; }
      [DataMember] public string ErrorCode { get; set; }
      [DataMember] public string TraceId { get; set; }
      [DataMember] public HttpStatusCode? StatusCode { get; set; }
   }
}
