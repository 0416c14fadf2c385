/*
 * Shows or hides one GameObject from a boolean in its registered enable node: Setup builds the
 * observed enabledSelf value from that node and the object's current activeSelf, and Refresh
 * applies it with SetActive.
 */
using UnityEngine;
using ExtendedSerialisation;
using DallaVo;
using DallaVo.Ui;
using DallaVo.Observation;

namespace DallaVo.Ui
{
	public class UiEnablePopulator : UiPopulator
	{
		[SerializeField]
		[ExtendedSerialisationBehaviour.NullPrefabSerialisation]
		UiDataStorageNodeEnable enableData = null;

		[SerializeField]
		GameObject enableGameObject = null;

		public UiPopulator.BooleanValue enabledSelf;

		public override UiDataStorageNode Node
		{
			get { return enableData; }
		}

		protected override bool useObservers
		{
			get { return true; }
		}

		public override void Register(UiDataStorageNode node)
		{
			// The cast throws InvalidCastException when node is not a UiDataStorageNodeEnable.
			enableData = (UiDataStorageNodeEnable)node;
		}

		protected override void RegisterObservers()
		{
			base.RegisterObservers();
			this.RegisterForObservation(enabledSelf);
		}

		protected override void UnregisterObservers()
		{
			base.UnregisterObservers();
			this.RegisterForObservation(enabledSelf);
		}

		protected override bool Setup()
		{
			// Returns false, leaving enabledSelf unbuilt, when either the node or the target
			// object is unassigned.
			if (enableData != null && enableGameObject != null)
			{
				enabledSelf = new BooleanValue(enableData.enabledSelf, enableGameObject.activeSelf);

				return true;
			}
			else
			{
				return false;
			}
		}

		protected override void Refresh()
		{
			enableGameObject.SetActive(enabledSelf.Value);
		}
	}
}
