/*
 * A horizontal bar of five menu items for a settings page's List, New, Edit, Remove and Save
 * modes. A page's ItemActivated handler switches on the ItemName strings ("HList", "HNew" and so
 * on), and the public fields let it check the item for the current mode.
 */
using Qios.DevSuite.Components;

namespace WinTailMulti.ConfigItems
{
    /// <summary>
    /// The List, New, Edit, Remove and Save bar of the settings dialog's target pages.
    /// </summary>
    public class QccHorizonta : QCompositeControl
    {
        public QCompositeMenuItem HList;
        public QCompositeMenuItem HNew;
        public QCompositeMenuItem HEdit;
        public QCompositeMenuItem HRemove;
        public QCompositeMenuItem HSave;

        public QccHorizonta()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.HList = new QCompositeMenuItem();
            this.HNew = new QCompositeMenuItem();
            this.HEdit = new QCompositeMenuItem();
            this.HRemove = new QCompositeMenuItem();
            this.HSave = new QCompositeMenuItem();
            this.HList.ItemName = "HList";
            this.HList.Title = "List";
            this.HNew.ItemName = "HNew";
            this.HNew.Title = "New";
            this.HEdit.ItemName = "HEdit";
            this.HEdit.Title = "Edit";
            this.HRemove.ItemName = "HRemove";
            this.HRemove.Title = "Remove";
            this.HSave.ItemName = "HSave";
            this.HSave.Title = "Save";
            this.Items.Add(this.HList);
            this.Items.Add(this.HNew);
            this.Items.Add(this.HEdit);
            this.Items.Add(this.HRemove);
            this.Items.Add(this.HSave);
        }

        /// <summary>
        /// Unchecks every item, so the caller can then check exactly the one mode it switches to.
        /// </summary>
        public void ClearAllChecked()
        {
            foreach (QCompositeItemBase item in Items)
            {
                item.Checked = false;
            }
        }
    }
}
