/*
 * Keeps a list of child storage nodes and a set of disabled ones, each with its own dirty flag.
 * Changing calls set the flags; a consumer polls the two Acquire methods, which return the
 * collections, report whether they changed, and clear the flag. An assigned order object is told
 * of each add and remove.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DallaVo.Ui
{
    public class UiDataStorageNodeList : UiDataStorageNode
    {
        public UiDataStorageNode element;
        public UiDataStorageNodeListOrder order;
        private LinkedList<UiDataStorageNode> nodeList = new LinkedList<UiDataStorageNode>();
        private bool dirty;
        private HashSet<UiDataStorageNode> disabledNodeMap = new HashSet<UiDataStorageNode>();
        private bool disabledDirty;

        public void AddNode(UiDataStorageNode node, bool disabled = false)
        {
            nodeList.AddLast(node);
            dirty = true;
            // Set even when the node is not disabled, so the next disable-map poll reports a
            // change after every add.
            disabledDirty = true;
            
            if (disabled)
            {
                DisableNode(node);
            }

            if (order != null)
            {
                order.AddNode(node);
            }
        }

        public void RemoveNode(UiDataStorageNode node)
        {
            if (order != null)
            {
                order.RemoveNode(node);
            }
            
            // Drops any disabled entry first so the set never keeps a node the list no longer
            // holds.
            EnableNode(node);
            nodeList.Remove(node);
            dirty = true;
        }

        public void RemoveAll()
        {
            if (order != null)
            {
                // Runs before the list is cleared, because this loop reads nodeList.
                foreach (UiDataStorageNode node in nodeList)
                {
                    order.RemoveNode(node);
                }
            }
            
            nodeList.Clear();
            dirty = true;
            disabledNodeMap.Clear();
            disabledDirty = true;
        }

        public bool DisableNode(UiDataStorageNode node)
        {
            if (disabledNodeMap.Add(node))
            {
                disabledDirty = true;
                return true;
            }
            return false;
        }

        public bool EnableNode(UiDataStorageNode node)
        {
            if (disabledNodeMap.Remove(node))
            {
                disabledDirty = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hands out the live list itself; returns true only on the first poll after a change.
        /// </summary>
        public bool AcquireModifiedList(out LinkedList<UiDataStorageNode> list)
        {
            bool modified = dirty;
            dirty = false;
            list = nodeList;
            return modified;
        }

        public bool AcquireModifiedDisableMap(out HashSet<UiDataStorageNode> map)
        {
            bool modified = disabledDirty;
            disabledDirty = false;
            map = disabledNodeMap;
            return modified;
        }
    }
}
