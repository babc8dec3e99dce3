using System;

namespace PosCommons.JSON
{
    /// <summary>
    /// Base of the JSON result models; it adds no members.
    /// </summary>
    [Serializable]
    public class BasePosModel
    {
    }
}
