/*
 * Storage node carrying a single BooleanValue field named enabledSelf.
 */
using UnityEngine;

namespace DallaVo.Ui
{
    public class UiDataStorageNodeEnable : UiDataStorageNode
    {
        public BooleanValue enabledSelf;
    }
}
