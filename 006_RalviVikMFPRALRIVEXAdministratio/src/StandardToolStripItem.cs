/*
 * Adapts a menu item to IActionRepresentator so it can stand for an IAction. Assigning an action
 * copies its Enabled flag, and changing State updates the Checked mark and passes the new value on
 * to the action. The interface members are implemented explicitly, so they are reachable only
 * through an IActionRepresentator reference. The tooltip and image members return null or None and
 * ignore assignments. Every constructor hands its arguments to ToolStripMenuItem and then calls
 * initilize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Administration.Api;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    //TOOL STRIP ITEM
    [System.ComponentModel.DesignerCategory("Code")]
    public class StandardToolStripItem : ToolStripMenuItem, IActionRepresentator
    {
        /// <summary>
        /// The represented action; null until RepresentedAction is assigned.
        /// </summary>
        private IAction m_action;

        public StandardToolStripItem()
            : base()
        {
            this.initilize();
        }

        public StandardToolStripItem(Image image)
            : base(image)
        {
            this.initilize();
        }

        public StandardToolStripItem(string text)
            : base(text)
        {
            this.initilize();
        }

        public StandardToolStripItem(string text, Image image)
            : base(text, image)
        {
            this.initilize();
        }

        public StandardToolStripItem(string text, Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
            this.initilize();
        }

        public StandardToolStripItem(string text, Image image, ToolStripItem[] items)
            : base(text, image, items)
        {
            this.initilize();
        }

        public StandardToolStripItem(string text, Image image, EventHandler onClick, Keys keys)
            : base(text, image, onClick, keys)
        {
            this.initilize();
        }

        public StandardToolStripItem(string text, Image image, EventHandler onClick, string name)
            : base(text, image, onClick, name)
        {
            this.initilize();
        }

        #region IActionRepresentator Members
        /// <summary>
        /// Assigning an action copies its Enabled value once; later changes on the action are not
        /// tracked here, and a null action disables the item.
        /// </summary>
        IAction IActionRepresentator.RepresentedAction
        {
            get
            {
                return this.m_action;
            }
            set
            {
                this.m_action = value;
                if (this.m_action != null)
                {
                    this.Enabled = this.m_action.Enabled;
                }
                else
                {
                    this.Enabled = false;
                }
            }
        }

        bool IActionRepresentator.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        bool IActionRepresentator.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        String IActionRepresentator.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                // The name can be set through the interface only while it is null or empty, so an
                // existing name is never overwritten.
                if (this.Name == null || this.Name.Length <= 0)
                {
                    this.Name = value;
                }
            }
        }

        bool IActionRepresentator.State
        {
            get
            {
                return this.Checked;
            }
            set
            {
                // Acts only on a real change, so setting the current value neither touches Checked
                // nor writes the action's State.
                if (this.Checked != value)
                {
                    this.Checked = value;
                    if (this.m_action != null)
                    {
                        this.m_action.State = value;
                    }
                }
            }
        }

        String IActionRepresentator.ToolTipText
        {
            get
            {
                // Tooltip, image and image size are not supported: reads return null or None, and
                // writes are ignored.
                return null;
            }
            set
            {

            }
        }

        Image IActionRepresentator.ActionImage
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        ActionImageSize IActionRepresentator.ActionImageSize
        {
            get
            {
                return ActionImageSize.None;
            }
            set
            {

            }
        }
        #endregion

        private void initilize()
        {
            // Clears the action, so a newly built item represents nothing until RepresentedAction
            // is set.
            this.m_action = null;
        }
    }
}
