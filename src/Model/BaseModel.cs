/*
 * Declares plain data holders: an empty base class, a serializable flag-and-message pair, and a
 * generic wrapper whose public data field carries the payload.
 */
using System;
using PosCommons.JSON;

namespace PosCommons.Model
{
    public class BaseModel
    {
    }

    [Serializable]
    public class ReturnBaseModel
    {
        public string flag
        {
            get;
            set;
        }

        public string msg
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 返回带有TOTAL_SIZE分页数据的JSON结果
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BaseReturnResultModel<T> : BasePosModel
    {
        public T data;
    }
}
