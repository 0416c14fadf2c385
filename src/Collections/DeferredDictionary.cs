/*
 * A Dictionary under another name that adds nothing to it.
 */
using System.Collections.Generic;

namespace DallaVo.Collections.Generic
{
    public class DeferredDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
