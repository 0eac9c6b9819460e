/*
 * Attaches a right-click menu to a docking tab control that lets the user change its tab
 * alignment, its text direction and whether tabs can be closed. Setup builds three top-level
 * items, fills each with choices through BuildContextMenuDropDown, attaches the menu and hooks one
 * shared click handler to all three drop-downs. Each drop-down's Text is set to the same key as
 * its parent item, which is how the handler tells which setting was clicked. Renaming one side
 * without the other makes that menu's clicks do nothing.
 */
using System.Windows.Forms;
using C1.Win.C1Command;

namespace GarreNia
{
    class c1DockingTabDecorator
    {
        private C1DockingTab dockingTab;
        /// <summary>
        /// Built here and owned by this decorator; it is assigned to the control in Setup.
        /// </summary>
        ContextMenuStrip contextMS = new ContextMenuStrip();        

        public c1DockingTabDecorator(C1DockingTab dockingTab1)
        {
            dockingTab = dockingTab1;
            // Selects and scrolls to the first tab only when the control has tabs, since index 0
            // does not exist otherwise.
            if (dockingTab.TabCount > 0)
            {
                this.dockingTab.SelectedIndex = 0;
                this.dockingTab.ScrollToSelectedTab();
            }
            Setup();
        }

        private void Setup()
        {
            //TabAlignment
            ToolStripMenuItem itemMenu = new ToolStripMenuItem();
            itemMenu.Text = "TabAlignment";
            itemMenu.DropDown.Text = "TabAlignment";
            this.contextMS.Items.Add(itemMenu);
            // The item must already be in contextMS, because the builder finds it by Text; an
            // empty itemChecked leaves every choice unchecked.
            BuildContextMenuDropDown("TabAlignment", "", "Top", "Left", "Right", "Bottom");

            //TabTextDirection
            ToolStripMenuItem itemMenu2 = new ToolStripMenuItem();
            itemMenu2.Text = "TabTextDirection";
            itemMenu2.DropDown.Text = "TabTextDirection";
            this.contextMS.Items.Add(itemMenu2);
            BuildContextMenuDropDown("TabTextDirection", "", "Horizontal", "VerticalLeft", "VerticalRight");

            //CanCloseTabs
            ToolStripMenuItem itemMenu3 = new ToolStripMenuItem();
            itemMenu3.Text = "CanCloseTabs";
            itemMenu3.DropDown.Text = "CanCloseTabs";
            this.contextMS.Items.Add(itemMenu3);
            BuildContextMenuDropDown("CanCloseTabs", "", "Yes", "No");

            dockingTab.ContextMenuStrip = contextMS;
            // All three drop-downs share one handler, which branches on the sender's Text.
            itemMenu.DropDown.ItemClicked += new ToolStripItemClickedEventHandler(DropDown_ItemClicked);
            itemMenu2.DropDown.ItemClicked += new ToolStripItemClickedEventHandler(DropDown_ItemClicked);
            itemMenu3.DropDown.ItemClicked += new ToolStripItemClickedEventHandler(DropDown_ItemClicked);
            
        }

        /// <summary>
        /// Finds each top-level item whose Text equals the key, clears its existing choices and
        /// adds one item per name, checking the one equal to itemChecked. An unmatched key adds
        /// nothing. Every top-level item must be a ToolStripMenuItem for the loop's cast to
        /// succeed.
        /// </summary>
        private void BuildContextMenuDropDown(string itemMenuKeyValue, string itemChecked, params string[] itemList)
        {
            foreach (ToolStripMenuItem item in this.contextMS.Items)
            {
                if (item.Text == itemMenuKeyValue)
                {
                    item.DropDownItems.Clear();
                    for (int index = 0; index < itemList.Length; index++)
                    {
                        ToolStripMenuItem itemDropDown = new ToolStripMenuItem();
                        itemDropDown.Text = itemList[index];
                        if (itemList[index] == itemChecked)
                            itemDropDown.Checked = true;
                        item.DropDownItems.Add(itemDropDown);
                    }
                }
            }
        }
 
        private void DropDown_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any exception from the cast or the property setters is swallowed, and the finally
            // block closes the menu whichever branch ran.
            try
            {
                ToolStripDropDownMenu dropDownItem = (ToolStripDropDownMenu)sender; //Get the DropDown Item

                if (dropDownItem.Text == "TabAlignment")
                {
                    this.contextMS.Close();
                    // The selected tab is saved before the alignment change and put back after the
                    // switch, whichever case ran.
                    int selectedIndex = this.dockingTab.SelectedIndex;
                    switch (e.ClickedItem.Text)
                    {
                        case "Top":
                            this.dockingTab.Alignment = TabAlignment.Top;
                            this.dockingTab.TextDirection = TabTextDirectionEnum.Horizontal;
                            this.dockingTab.SelectedIndex = 0; //bring the default first tab
                            break;
                        case "Left":
                            this.dockingTab.Alignment = TabAlignment.Left;
                            this.dockingTab.TextDirection = TabTextDirectionEnum.VerticalLeft;
                            break;
                        case "Right":
                            this.dockingTab.Alignment = TabAlignment.Right;
                            this.dockingTab.TextDirection = TabTextDirectionEnum.VerticalRight;
                            break;
                        case "Bottom":
                            this.dockingTab.Alignment = TabAlignment.Bottom;
                            this.dockingTab.TextDirection = TabTextDirectionEnum.Horizontal;
                            break;
                    }
                    this.dockingTab.SelectedIndex = selectedIndex;
                }
                else if (dropDownItem.Text == "TabTextDirection")
                {
                    this.contextMS.Close();
                    // An unrecognised choice text leaves the property unchanged.
                    if (e.ClickedItem.Text == "Horizontal")
                        this.dockingTab.TextDirection = TabTextDirectionEnum.Horizontal;
                    else if (e.ClickedItem.Text == "VerticalLeft")
                        this.dockingTab.TextDirection = TabTextDirectionEnum.VerticalLeft;
                    else if (e.ClickedItem.Text == "VerticalRight")
                        this.dockingTab.TextDirection = TabTextDirectionEnum.VerticalRight;
                }
                else if (dropDownItem.Text == "CanCloseTabs")
                {
                    this.contextMS.Close();
                    if (e.ClickedItem.Text == "Yes")
                        this.dockingTab.CanCloseTabs = true;
                    else if (e.ClickedItem.Text == "No")
                        this.dockingTab.CanCloseTabs = false;
                }
            }
            catch { }
            finally { this.contextMS.Close(); }
        }

    }
}
