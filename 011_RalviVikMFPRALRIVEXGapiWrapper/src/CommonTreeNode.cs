/*
 * Wraps a WinForms tree node around a Guid, lets the node remove itself from its tree on disposal,
 * and walks upward to find its topmost CommonTreeNode ancestor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.GapiWrapper
{
    public class CommonTreeNode : TreeNode, IDisposable
    {
        private Guid m_guid;

        public CommonTreeNode(Guid guid)
        {
            this.m_guid = guid;
        }

        public Guid Guid
        {
            get { return m_guid; }
        }

        /// <summary>
        /// Removes the node from its parent's collection, or from the tree's top-level collection,
        /// only if it is in a tree; the Guid is cleared either way.
        /// </summary>
        public void Dispose()
        {
            if (this.TreeView != null)
            {
                if (this.Parent != null)
                {
                    this.Parent.Nodes.Remove(this);
                }
                else
                {
                    this.TreeView.Nodes.Remove(this);
                }
            }

            this.m_guid = Guid.Empty;
        }

        public CommonTreeNode RootNode
        {
            get
            {
                // Stops at a plain TreeNode parent, so the result is the highest node in an
                // unbroken chain of CommonTreeNode ancestors.
                if (this.Parent == null || !(this.Parent is CommonTreeNode))
                {
                    return this;
                }
                return ((CommonTreeNode)this.Parent).RootNode;
            }
        }
    }
}
