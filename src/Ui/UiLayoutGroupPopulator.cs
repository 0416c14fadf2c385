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
                return this.layoutGroupData;
            }
        }

        public override void Register(UiDataStorageNode node)
        {
            // Any other node type throws InvalidCastException; null is stored as is.
            this.layoutGroupData = (UiDataStorageNodeLayoutGroup)node;
        }

        protected override void Refresh()
        {
            // Relies on Setup having returned true; childAlignment stays unset when the data or
            // the layout group is missing.
            this.layoutGroup.childAlignment = this.childAlignment.Value;
        }

        protected override bool Setup()
        {
            if (this.layoutGroupData != null && this.layoutGroup != null)
            {
                // Pairs the stored alignment with the group's current one.
                this.childAlignment = new UiPopulator.EnumerationValue<TextAnchor>(this.layoutGroupData.childAlignment, this.layoutGroup.childAlignment);

                return true;
            }

            return false;
        }
    }
}
