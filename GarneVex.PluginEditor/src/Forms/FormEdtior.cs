using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Frame;
using GarneVex.PluginEditor.Class;

namespace GarneVex.PluginEditor.Forms
{
    /// <summary>
    /// 菜单编辑器: edits the main ribbon of the menu configuration (ConfigPath.ConifgMenuFilePath).
    /// Built-in tabs, groups, drop-downs and buttons can be hidden or shown again (their check box);
    /// the user can add own tabs, groups and buttons, a button bound to one of the program's actions,
    /// rename and delete them. User items are those whose Name starts with UserCreatePrefix. Saving
    /// writes the configuration back; the ribbon is built from it at the next start.
    /// </summary>
    public class FormEdtior : XtraFormBase
    {
        /// <summary>
        /// Name prefix of the tabs, groups and buttons made in this editor.
        /// </summary>
        public const string UserCreatePrefix = "UserCreate_";

        private MenuConfigHandle menuConfigHandle;
        private FrameElement frameElement;

        private TreeList treeListMenu;
        private TreeListColumn columnCaption;
        private TreeListColumn columnAction;
        private ListBox listBoxActions;
        private LabelControl labelCaption;
        private TextEdit textEditCaption;
        private PanelControl panelRight;
        private PanelControl panelButtons;
        private SimpleButton simpleButtonAddTab;
        private SimpleButton simpleButtonAddGroup;
        private SimpleButton simpleButtonAddButton;
        private SimpleButton simpleButtonDelete;
        private SimpleButton simpleButtonSave;
        private SimpleButton simpleButtonClose;

        public FormEdtior()
        {
            InitializeComponent();
            Load += FormEdtior_Load;
        }

        private void FormEdtior_Load(object sender, EventArgs e)
        {
            menuConfigHandle = new MenuConfigHandle();
            frameElement = menuConfigHandle.AnalysisConfig() as FrameElement;
            if (frameElement == null)
            {
                XtraMessageBox.Show(this, "菜单配置文件不存在或无法读取！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                simpleButtonSave.Enabled = false;
            }
            else if (frameElement.Ribbon == null)
            {
                frameElement.Ribbon = new PluginRibbon();
            }
            LoadActions();
            LoadTree();
        }

        /// <summary>
        /// The actions the plug-ins registered, by name then full type name.
        /// </summary>
        private void LoadActions()
        {
            listBoxActions.BeginUpdate();
            listBoxActions.Items.Clear();
            var editors = VelviVio.Instance.CtrlActions.Values
                .Select(o => new ActionEditor(o))
                .OrderBy(o => o.AttributeName ?? o.KeyName)
                .ThenBy(o => o.FullKeyName);
            foreach (var editor in editors)
                listBoxActions.Items.Add(new ActionItem(editor));
            listBoxActions.EndUpdate();
        }

        private void LoadTree()
        {
            treeListMenu.BeginUpdate();
            treeListMenu.Nodes.Clear();
            foreach (var page in frameElement?.Ribbon?.Tab ?? new List<PluginPage>())
            {
                var pageNode = AddNode(page, null, IsUserCreate(page) ? EnumNodeType.UserCreateTab : EnumNodeType.BasicTab);
                foreach (var group in page.Group ?? new List<PluginGroup>())
                {
                    var groupNode = AddNode(group, pageNode, IsUserCreate(group) ? EnumNodeType.UserCreateGroup : EnumNodeType.BasicGroup);
                    foreach (var button in group.Button ?? new List<PluginButton>())
                        AddNode(button, groupNode, IsUserCreate(button) ? EnumNodeType.UserCreateButton : EnumNodeType.BasicButton);
                    foreach (var dropDown in group.DropDown ?? new List<PluginDropDown>())
                    {
                        var dropNode = AddNode(dropDown, groupNode, IsUserCreate(dropDown) ? EnumNodeType.UserCreateDown : EnumNodeType.BasicDropDown);
                        foreach (var button in dropDown.Button ?? new List<PluginButton>())
                            AddNode(button, dropNode, IsUserCreate(button) ? EnumNodeType.UserCreateButton : EnumNodeType.BasicButton);
                    }
                }
            }
            treeListMenu.EndUpdate();
            UpdateButtons();
        }

        private static bool IsUserCreate(IElement element)
        {
            return element?.Name != null && element.Name.StartsWith(UserCreatePrefix, StringComparison.Ordinal);
        }

        private TreeListNode AddNode(IElement element, TreeListNode parent, EnumNodeType nodeType)
        {
            bool user = nodeType >= EnumNodeType.UserCreateTab && nodeType <= EnumNodeType.UserCreateButton;
            var props = new EditorProperties
            {
                NodeType = nodeType,
                AllowEdit = user,
                AllowChangeImg = user,
                RibbonItem = element
            };
            var node = treeListMenu.AppendNode(new object[] { element.Caption ?? element.Name, element.ActionKey ?? "" }, parent, props);
            props.Node = node;
            node.Checked = element.Visible;
            node.Expanded = parent == null;
            return node;
        }

        private EditorProperties FocusedProperties
        {
            get { return treeListMenu.FocusedNode?.Tag as EditorProperties; }
        }

        private void UpdateButtons()
        {
            var props = FocusedProperties;
            var type = props?.NodeType ?? EnumNodeType.None;
            bool hasConfig = frameElement != null;
            simpleButtonAddTab.Enabled = hasConfig;
            simpleButtonAddGroup.Enabled = hasConfig && (type == EnumNodeType.BasicTab || type == EnumNodeType.UserCreateTab);
            simpleButtonAddButton.Enabled = hasConfig && (type == EnumNodeType.BasicGroup || type == EnumNodeType.UserCreateGroup);
            simpleButtonDelete.Enabled = props != null && props.AllowEdit;
            textEditCaption.Enabled = props != null && props.AllowEdit;
            textEditCaption.Text = props?.RibbonItem?.Caption ?? "";
        }

        private void treeListMenu_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            UpdateButtons();
        }

        private void textEditCaption_TextChanged(object sender, EventArgs e)
        {
            var props = FocusedProperties;
            if (props == null || !props.AllowEdit || props.RibbonItem == null)
                return;
            props.RibbonItem.Caption = textEditCaption.Text;
            props.Node.SetValue(columnCaption, textEditCaption.Text);
        }

        private static string NewName()
        {
            return UserCreatePrefix + Guid.NewGuid().ToString("N");
        }

        private void simpleButtonAddTab_Click(object sender, EventArgs e)
        {
            var ribbon = frameElement.Ribbon;
            if (ribbon.Tab == null)
                ribbon.Tab = new List<PluginPage>();
            var page = new PluginPage
            {
                Name = NewName(),
                Caption = "自定义选项卡",
                Index = ribbon.Tab.Count == 0 ? 0 : ribbon.Tab.Max(o => o.Index) + 1,
                Group = new List<PluginGroup>()
            };
            ribbon.Tab.Add(page);
            treeListMenu.FocusedNode = AddNode(page, null, EnumNodeType.UserCreateTab);
        }

        private void simpleButtonAddGroup_Click(object sender, EventArgs e)
        {
            var props = FocusedProperties;
            var page = props?.RibbonItem as PluginPage;
            if (page == null)
                return;
            if (page.Group == null)
                page.Group = new List<PluginGroup>();
            var group = new PluginGroup
            {
                Name = NewName(),
                Caption = "自定义分组",
                Index = page.Group.Count == 0 ? 0 : page.Group.Max(o => o.Index) + 1
            };
            page.Group.Add(group);
            var node = AddNode(group, props.Node, EnumNodeType.UserCreateGroup);
            props.Node.Expanded = true;
            treeListMenu.FocusedNode = node;
        }

        /// <summary>
        /// Adds to the focused group a button that runs the action chosen in the list; its caption is
        /// the action's name.
        /// </summary>
        private void simpleButtonAddButton_Click(object sender, EventArgs e)
        {
            var props = FocusedProperties;
            var group = props?.RibbonItem as PluginGroup;
            if (group == null)
                return;
            var action = (listBoxActions.SelectedItem as ActionItem)?.Editor;
            if (action == null)
            {
                XtraMessageBox.Show(this, "请先在右侧选择按钮要执行的动作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (group.Button == null)
                group.Button = new List<PluginButton>();
            var button = new PluginButton
            {
                Name = NewName(),
                Caption = action.AttributeName ?? action.KeyName,
                Tip = action.Description,
                ActionKey = action.FullKeyName,
                Index = group.Button.Count == 0 ? 0 : group.Button.Max(o => o.Index) + 1
            };
            group.Button.Add(button);
            var node = AddNode(button, props.Node, EnumNodeType.UserCreateButton);
            props.Node.Expanded = true;
            treeListMenu.FocusedNode = node;
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            var props = FocusedProperties;
            if (props == null || !props.AllowEdit)
                return;
            if (XtraMessageBox.Show(this, "是否删除“" + props.RibbonItem.Caption + "”？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            var parent = (props.Node.ParentNode?.Tag as EditorProperties)?.RibbonItem;
            switch (props.RibbonItem)
            {
                case PluginPage page:
                    frameElement.Ribbon.Tab?.Remove(page);
                    break;
                case PluginGroup group:
                    (parent as PluginPage)?.Group?.Remove(group);
                    break;
                case PluginDropDown dropDown:
                    (parent as PluginGroup)?.DropDown?.Remove(dropDown);
                    break;
                case PluginButton button:
                    (parent as PluginGroup)?.Button?.Remove(button);
                    (parent as PluginDropDown)?.Button?.Remove(button);
                    break;
            }
            props.Node.Remove();
            UpdateButtons();
        }

        /// <summary>
        /// Takes the check boxes as the items' visibility and writes the configuration.
        /// </summary>
        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            if (frameElement == null)
                return;
            foreach (TreeListNode node in AllNodes(treeListMenu.Nodes))
            {
                var props = node.Tag as EditorProperties;
                if (props?.RibbonItem != null)
                    props.RibbonItem.Visible = node.Checked;
            }
            try
            {
                menuConfigHandle.Save();
                XtraMessageBox.Show(this, "保存成功，重启软件后生效！", "提示");
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, "保存失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (var child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>
        /// One entry of the action list: the action's name and its full type name (the menu key).
        /// </summary>
        private class ActionItem
        {
            public ActionItem(ActionEditor editor)
            {
                Editor = editor;
            }

            public ActionEditor Editor { get; }

            public override string ToString()
            {
                return (Editor.AttributeName ?? Editor.KeyName) + "  (" + Editor.FullKeyName + ")";
            }
        }

        private void InitializeComponent()
        {
            this.treeListMenu = new DevExpress.XtraTreeList.TreeList();
            this.columnCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.columnAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelRight = new DevExpress.XtraEditors.PanelControl();
            this.listBoxActions = new System.Windows.Forms.ListBox();
            this.labelCaption = new DevExpress.XtraEditors.LabelControl();
            this.textEditCaption = new DevExpress.XtraEditors.TextEdit();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAddTab = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddGroup = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddButton = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.treeListMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListMenu
            // 
            this.columnCaption.Caption = "菜单项";
            this.columnCaption.FieldName = "Caption";
            this.columnCaption.Name = "columnCaption";
            this.columnCaption.Visible = true;
            this.columnCaption.VisibleIndex = 0;
            this.columnCaption.Width = 230;
            this.columnAction.Caption = "动作";
            this.columnAction.FieldName = "ActionKey";
            this.columnAction.Name = "columnAction";
            this.columnAction.Visible = true;
            this.columnAction.VisibleIndex = 1;
            this.columnAction.Width = 230;
            this.treeListMenu.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.columnCaption, this.columnAction});
            this.treeListMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListMenu.Name = "treeListMenu";
            this.treeListMenu.OptionsView.ShowCheckBoxes = true;
            this.treeListMenu.OptionsBehavior.Editable = false;
            this.treeListMenu.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListMenu_FocusedNodeChanged);
            // 
            // panelRight
            // 
            this.panelRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRight.Controls.Add(this.listBoxActions);
            this.panelRight.Controls.Add(this.textEditCaption);
            this.panelRight.Controls.Add(this.labelCaption);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(330, 480);
            // 
            // labelCaption
            // 
            this.labelCaption.Location = new System.Drawing.Point(8, 10);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Text = "标题：";
            // 
            // textEditCaption
            // 
            this.textEditCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textEditCaption.Location = new System.Drawing.Point(56, 6);
            this.textEditCaption.Name = "textEditCaption";
            this.textEditCaption.Size = new System.Drawing.Size(266, 22);
            this.textEditCaption.TextChanged += new System.EventHandler(this.textEditCaption_TextChanged);
            // 
            // listBoxActions
            // 
            this.listBoxActions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listBoxActions.IntegralHeight = false;
            this.listBoxActions.Location = new System.Drawing.Point(8, 38);
            this.listBoxActions.Name = "listBoxActions";
            this.listBoxActions.Size = new System.Drawing.Size(314, 434);
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.simpleButtonAddTab);
            this.panelButtons.Controls.Add(this.simpleButtonAddGroup);
            this.panelButtons.Controls.Add(this.simpleButtonAddButton);
            this.panelButtons.Controls.Add(this.simpleButtonDelete);
            this.panelButtons.Controls.Add(this.simpleButtonSave);
            this.panelButtons.Controls.Add(this.simpleButtonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(820, 44);
            SetButton(this.simpleButtonAddTab, "新建选项卡", 10, this.simpleButtonAddTab_Click);
            SetButton(this.simpleButtonAddGroup, "新建分组", 105, this.simpleButtonAddGroup_Click);
            SetButton(this.simpleButtonAddButton, "添加按钮", 200, this.simpleButtonAddButton_Click);
            SetButton(this.simpleButtonDelete, "删除", 295, this.simpleButtonDelete_Click);
            SetButton(this.simpleButtonSave, "保存", 630, this.simpleButtonSave_Click);
            SetButton(this.simpleButtonClose, "关闭", 725, (s, e) => Close());
            this.simpleButtonSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButtonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // FormEdtior
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 524);
            this.Controls.Add(this.treeListMenu);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormEdtior";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "菜单编辑";
            ((System.ComponentModel.ISupportInitialize)(this.treeListMenu)).EndInit();
            this.ResumeLayout(false);
        }

        private static void SetButton(SimpleButton button, string text, int x, EventHandler click)
        {
            button.Location = new System.Drawing.Point(x, 10);
            button.Size = new System.Drawing.Size(85, 26);
            button.Text = text;
            button.Click += click;
        }
    }
}
