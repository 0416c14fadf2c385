using System;
using UnityEngine;

namespace ExtendedSerialisation
{
    public class ExtendedSerialisationBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Marks a field that prefabs keep null.
        /// </summary>
        [AttributeUsage(AttributeTargets.Field)]
        public class NullPrefabSerialisation : Attribute
        {
        }
    }
}
