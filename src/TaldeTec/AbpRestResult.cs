/*
 * Generic reply envelope that ShopService fills by JSON deserialization; any field absent from a
 * reply keeps its default, so Code stays 0 and Success false.
 */
using UnityEngine;

namespace TaldeTec
{
    public class AbpRestResult<T>
    {
        public T Result;
        public string TargetUrl;
        public bool Success;
        public ErrorMessage Error;
        public bool UnAuthorizedRequest;
        public bool __abp;
        public int Code;
    }

    public class ErrorMessage
    {
        public int Code;
        public string Message;
        public string Details;
        public string ValidationErrors;
    }
}
