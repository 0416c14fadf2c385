/*
 * Tests a node list that reports membership and disabled-state changes once each, and populators
 * that apply a registered node's values to a game object or layout group. Engine frames are run to
 * show when each change takes effect.
 */
using System.Collections.Generic;
using DallaVo.Ui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    /// <summary>
    /// Records every add and remove that the list forwards, marking adds with true, so the test can
    /// check their order.
    /// </summary>
    private class Order : UiDataStorageNodeListOrder
    {
        public readonly List<(bool added, UiDataStorageNode node)> heard = new List<(bool, UiDataStorageNode)>();

        public override void AddNode(UiDataStorageNode node) => heard.Add((true, node));
        public override void RemoveNode(UiDataStorageNode node) => heard.Add((false, node));
    }

    [Fact]
    public void NodeListReportsEachChangeOnceAndTellsItsOrder()
    {
        Order order = new Order();
        UiDataStorageNodeList list = new UiDataStorageNodeList { order = order };
        UiDataStorageNode first = new UiDataStorageNodeEnable();
        UiDataStorageNode second = new UiDataStorageNodeEnable();

        list.AddNode(first);
        list.AddNode(second, disabled: true);
        Assert.True(list.AcquireModifiedList(out LinkedList<UiDataStorageNode> nodes));
        Assert.Equal(new[] { first, second }, nodes);
        // Acquiring consumes the change flag, so a second call with nothing new returns false.
        Assert.False(list.AcquireModifiedList(out _));
        Assert.True(list.AcquireModifiedDisableMap(out HashSet<UiDataStorageNode> disabled));
        Assert.Equal(new[] { second }, disabled);
        // Disabling an already disabled node and enabling an already enabled one both report no
        // change and leave the disable map unmodified.
        Assert.False(list.DisableNode(second));
        Assert.False(list.EnableNode(first));
        Assert.False(list.AcquireModifiedDisableMap(out _));

        list.RemoveNode(second);
        Assert.True(list.AcquireModifiedList(out nodes));
        Assert.Equal(new[] { first }, nodes);
        // Removing a node also drops it from the disable map, which therefore counts as modified.
        Assert.True(list.AcquireModifiedDisableMap(out disabled));
        Assert.Empty(disabled);

        list.AddNode(second);
        list.RemoveAll();
        Assert.True(list.AcquireModifiedList(out nodes));
        Assert.Empty(nodes);
        // RemoveAll reports each remaining node's removal to the order, first before second.
        Assert.Equal(new[] { (true, first), (true, second), (false, second), (true, second), (false, first), (false, second) }, order.heard);
    }

    [Fact]
    public void EnablePopulatorShowsAndHidesItsTarget()
    {
        GameObject target = new GameObject("Target");
        target.SetActive(false);
        UiEnablePopulator populator = new GameObject("Populator").AddComponent<UiEnablePopulator>();
        Support.SetSerialisedField(populator, "enableGameObject", target);
        UiDataStorageNodeEnable node = new UiDataStorageNodeEnable { enabledSelf = new BooleanValue() };
        MonoBehaviour.PlayFrame();

        populator.Register(node);
        // The node's value starts false, so after a frame the target stays hidden; later value
        // changes reach it at once, without a frame.
        MonoBehaviour.PlayFrame();
        Assert.False(target.activeSelf);
        node.enabledSelf.Value = true;
        Assert.True(target.activeSelf);
        node.enabledSelf.Value = false;
        Assert.False(target.activeSelf);

        GameObject self = new GameObject("Self");
        UiEnablePopulator selfPopulator = self.AddComponent<UiEnablePopulator>();
        Support.SetSerialisedField(selfPopulator, "enableGameObject", self);
        selfPopulator.Register(node);
        // A populator whose target is its own object hides it on the frame, yet shows it again
        // when the shared node turns true, as the first target does.
        MonoBehaviour.PlayFrame();
        Assert.False(self.activeSelf);
        node.enabledSelf.Value = true;
        Assert.True(self.activeSelf);
        Assert.True(target.activeSelf);
    }

    [Fact]
    public void LayoutGroupPopulatorSetsTheAlignmentOnTheNextFrame()
    {
        GameObject layout = new GameObject("Layout");
        LayoutGroup group = layout.AddComponent<LayoutGroup>();
        group.childAlignment = TextAnchor.LowerRight;
        UiLayoutGroupPopulator populator = layout.AddComponent<UiLayoutGroupPopulator>();
        populator.layoutGroup = group;
        UiDataStorageNodeLayoutGroup node = new UiDataStorageNodeLayoutGroup { childAlignment = new TextAnchorValue() };
        populator.Register(node);
        MonoBehaviour.PlayFrame();
        // The unset alignment value leaves the group's own LowerRight in place.
        Assert.Equal(TextAnchor.LowerRight, group.childAlignment);

        node.childAlignment.Value = TextAnchor.UpperCenter;
        // Unlike the enable populator, the new alignment waits for the next frame.
        Assert.Equal(TextAnchor.LowerRight, group.childAlignment);
        MonoBehaviour.PlayFrame();
        Assert.Equal(TextAnchor.UpperCenter, group.childAlignment);
    }
}
