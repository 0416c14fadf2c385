/*
 * Applies a stored child alignment to a Unity LayoutGroup. Register stores the data node. Setup
 * builds an enumeration value from that node's alignment and the group's current alignment when
 * both objects exist. Refresh writes that value's Value back to the group.
 */
namespace DallaVo.Ui
{
    using UnityEngine;
    using UnityEngine.UI;
    using ExtendedSerialisation;

    public class UiLayoutGroupPopulator : UiPopulator
    {
        [SerializeField]
        public LayoutGroup layoutGroup;
        [SerializeField]
        [ExtendedSerialisationBehaviour.NullPrefabSerialisation]
        public UiDataStorageNodeLayoutGroup layoutGroupData;

        protected UiPopulator.EnumerationValue<TextAnchor> childAlignment;

        public override UiDataStorageNode Node
        {
            get
            {
                return layoutGroupData;
            }
        }

        public override void Register(UiDataStorageNode node)
        {
            // A node of any other type throws InvalidCastException. A null node is accepted and
            // makes Setup return false.
            layoutGroupData = (UiDataStorageNodeLayoutGroup)node;
        }

        protected override void Refresh()
        {
            layoutGroup.childAlignment = childAlignment.Value;
        }

        protected override bool Setup()
        {
            if (layoutGroupData != null && layoutGroup != null)
            {
                childAlignment = new UiPopulator.EnumerationValue<TextAnchor>(layoutGroupData.childAlignment, layoutGroup.childAlignment);

                return true;
            }

            return false;
        }
    }
}
