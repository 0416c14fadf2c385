/*
 * An abstract ScriptableObject base that adds no members.
 */
using UnityEngine;

namespace DallaVo.Helper
{
    public abstract class UnityScriptableObject : ScriptableObject
    {
    }
}
