/*
 * Keeps tree checkboxes consistent after a user checks or unchecks a node. The change spreads down
 * to every descendant and up through the ancestors. CheckControl takes a tree check event's
 * arguments and the class holds no state of its own.
 */
using System;
using System.Windows.Forms;
using Models;

namespace Business
{
    public class TreeViewCheck
    {
        /// <summary>
        /// 子节点与父节点选择相关事宜
        /// </summary>
        public static void CheckControl(TreeViewEventArgs e)
        {
            //e.Action获取引发该事件当前操作的事件。
            if (e.Action != TreeViewAction.Unknown)
            {
                // Changes to Checked made in code raise the event with Action Unknown. The test
                // above therefore stops the cascade below from re-entering this method for every
                // node it changes.
                if (e.Node != null && !Convert.IsDBNull(e.Node))
                {
                    //选择子节点，向上选择所有相关父节点
                    CheckParentNode(e.Node);
                    /*父代待子代，全选/全取消*/
                    if (e.Node.Nodes.Count > 0)
                    {
                        CheckAllChildNodes(e.Node, e.Node.Checked);
                    }

                }
            }
        }

        /// <summary>
        /// 选中节点,并向下选择所有子节点
        /// </summary>
        /// <param name="pn"></param>
        /// <param name="IsChecked"></param>
        private static void CheckAllChildNodes(TreeNode pn, bool IsChecked)
        {
            // Sets every descendant, depth first, to the given state.
            foreach (TreeNode item in pn.Nodes)
            {
                item.Checked = IsChecked;
                if (item.Nodes.Count > 0)
                {
                    CheckAllChildNodes(item, IsChecked);
                }

            }
        }


        /// <summary>
        /// 子节点向上选择相关父节点
        /// </summary>
        /// <param name="curNode"></param>
        private static void CheckParentNode(TreeNode curNode)
        {
            bool retSelect = false;
            // A parent ends up checked when any of its children is checked, and unchecked when
            // none is, repeating up to the root. Example: unchecking the only checked child clears
            // its parent, and then the grandparent is re-evaluated against its own children.
            if (curNode.Parent != null)
            {
                foreach (TreeNode node in curNode.Parent.Nodes)
                {
                    if (node.Checked)
                    {
                        retSelect = true;
                        break;
                    }
                }
                if (retSelect)
                {
                    curNode.Parent.Checked = true;
                    CheckParentNode(curNode.Parent);
                }
                else
                {
                    curNode.Parent.Checked = false;
                    CheckParentNode(curNode.Parent);
                }
            }
        }
    }
}
