/*
 * Storage node carrying a single TextAnchorValue field for child alignment.
 */
using UnityEngine;

namespace DallaVo.Ui
{
    public class UiDataStorageNodeLayoutGroup : UiDataStorageNode
    {
        public TextAnchorValue childAlignment;
    }
}
