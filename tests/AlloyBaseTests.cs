using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Tests
{
    /// <summary>007: the alloy catalogue panel as the host example creates it (ini/AlloyBase.xml).</summary>
    public class AlloyBaseTests
    {
        private static string CatalogPath => Path.Combine(Application.StartupPath, "ini", "AlloyBase.xml");

        private static void RunShown(Action<NET_AlloyBase.MyUserControl, TreeView> body)
        {
            Ui.Run(() =>
            {
                var original = File.ReadAllText(CatalogPath);
                var host = Ui.StartHost();
                try
                {
                    host.ShowOlderPanel(host.AlloyBase);
                    Application.DoEvents();
                    body(host.AlloyBase, Ui.Get<TreeView>(host.AlloyBase, "MainTree"));
                }
                finally
                {
                    typeof(NET_AlloyBase.MyUserControl).GetField("m_bFlagChangesDone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(host.AlloyBase, false);
                    host.Close();
                    File.WriteAllText(CatalogPath, original);
                }
            });
        }

        private static TreeNode Alloy(TreeView tree, string name) =>
            tree.Nodes.Cast<TreeNode>().SelectMany(f => f.Nodes.Cast<TreeNode>()).First(n => n.Text == name);

        private static void Click(Control panel, string handler) => Ui.Call(panel, handler, null, EventArgs.Empty);

        /// <summary>Answers the next message box with the button whose text is given.</summary>
        private static void Answer(string button)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Dispose();
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void TreeCreatesDuplicatesMovesDragsAndDeletes()
        {
            RunShown((panel, tree) =>
            {
                Click(panel, "buttonEditMode_Click");
                tree.ExpandAll();
                tree.SelectedNode = Alloy(tree, "12Х18Н10Т");
                Click(panel, "buttonDuplicate_Click");
                Assert.Equal("12Х18Н10Т (копия)", tree.SelectedNode.Text);
                Assert.Equal(1, tree.SelectedNode.Index);
                Click(panel, "buttonMoveUp_Click");
                Assert.Equal(0, tree.SelectedNode.Index);
                var copy = tree.SelectedNode;
                var target = Alloy(tree, "Сталь 45");
                var at = tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
                Ui.Call(panel, "MainTree_DragDrop", tree, new DragEventArgs(new DataObject(copy), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Same(target.Parent, copy.Parent);
                Click(panel, "buttonAddFolder_Click");
                tree.SelectedNode.EndEdit(true);
                Assert.Equal("Новая папка", tree.SelectedNode.Text);
                tree.SelectedNode = copy;
                Answer("Yes");
                Click(panel, "buttonDelete_Click");
                var xml = ParserDoc(panel);
                Assert.Null(xml.SelectSingleNode("//alloy[@name='12Х18Н10Т (копия)']"));
                Assert.NotNull(xml.SelectSingleNode("/catalog/alloys_list/folder[@id='6']/folder[@name='Новая папка']"));
                Assert.Equal(3, xml.SelectNodes("//alloy").Count);
            });
        }

        private static unsafe XmlDocument ParserDoc(NET_AlloyBase.MyUserControl panel) => NET_ATOM_AddInCommon.ParserXML.Document(panel.m_pParserXML);

        private static DataGridViewCellValidatingEventArgs Validating(int column, int row, string text) =>
            (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { column, row, text }, null);

        [Fact]
        public void PropertiesShowAndEditAndRefuseANonNumber()
        {
            RunShown((panel, tree) =>
            {
                tree.SelectedNode = Alloy(tree, "12Х18Н10Т");
                Assert.Equal("08Х18Н10Т", Ui.Get<TextBox>(panel, "textBoxAlloyReplacer").Text);
                var grid = Ui.Get<DataGridView>(panel, "dataGridElements");
                Assert.Equal(new[] { "C", "Cr", "Ni", "Ti" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value));
                Assert.Equal("ГОСТ 5632-72", Ui.Get<DataGridView>(panel, "dataGridViewSources").Rows[0].Cells[0].Value);
                Click(panel, "buttonEditMode_Click");
                Ui.Get<TextBox>(panel, "textBoxAlloyDocument").Text = "ТУ 14-1";
                Click(panel, "textBoxAlloyDocument_Leave");
                var bad = Validating(1, 1, "1,2,3");
                Ui.Call(panel, "dataGridElements_CellValidating", grid, bad);
                Assert.True(bad.Cancel);
                Ui.Call(panel, "dataGridElements_CellValidating", grid, Validating(2, 1, ",5"));
                grid.Rows[1].Cells[2].Value = ",5";
                Ui.Call(panel, "dataGridElements_CellEndEdit", grid, new DataGridViewCellEventArgs(2, 1));
                var alloy = ParserDoc(panel).SelectSingleNode("//alloy[@id='4']");
                Assert.Equal("ТУ 14-1", alloy.Attributes["document"].Value);
                Assert.Equal("0.5", alloy.SelectSingleNode("element[@name='Cr']").Attributes["max"].Value);
            });
        }

        [Fact]
        public unsafe void ChangesFlagTitleSaveAndCloseQuestion()
        {
            RunShown((panel, tree) =>
            {
                Click(panel, "buttonEditMode_Click");
                tree.SelectedNode = Alloy(tree, "Сталь 45");
                Ui.Get<TextBox>(panel, "textBoxAlloyComment").Text = "Конструкционная";
                Click(panel, "textBoxAlloyComment_Leave");
                Assert.EndsWith("* (внесены изменения)", panel.Text);
                int close = 1;
                Answer("Cancel");
                panel.ATOM_Event((uint)ENUMS_ATOM.ATOM_CODE_WM.WM_CODE_CLOSE_FORM, (IntPtr)(&close));
                Assert.Equal(0, close);
                Click(panel, "buttonSave_Click");
                Assert.DoesNotContain("внесены", panel.Text);
                Assert.Contains("Конструкционная", File.ReadAllText(CatalogPath));
                close = 1;
                panel.ATOM_Event((uint)ENUMS_ATOM.ATOM_CODE_WM.WM_CODE_CLOSE_FORM, (IntPtr)(&close));
                Assert.Equal(1, close);
            });
        }

        [Fact]
        public void MaskAndSearchByConditions()
        {
            RunShown((panel, tree) =>
            {
                tree.SelectedNode = Alloy(tree, "12Х18Н10Т");
                Ui.Get<TextBox>(panel, "textBoxMask").Text = "сталь*";
                Click(panel, "timerMaskApply_Tick");
                Assert.Equal(new[] { "Сталь 45" }, tree.Nodes.Cast<TreeNode>().SelectMany(f => f.Nodes.Cast<TreeNode>()).Select(n => n.Text));
                Ui.Get<CheckBox>(panel, "checkBoxUseMask").Checked = false;
                Click(panel, "checkBoxUseMask_Click");
                using (var boxes = new MessageBoxes())
                {
                    Click(panel, "buttonSearch_Click");
                    Ui.WaitUntil(() => boxes.Texts.Count > 0);
                    Assert.Contains("Не задано ни одного условия поиска", boxes.Texts.Single());
                }
                tree.SelectedNode = Alloy(tree, "Сталь 45");
                Ui.Get<TextBox>(panel, "textBoxConditionNameContains").Text = "18н10";
                var grid = Ui.Get<DataGridView>(panel, "dataGridSearchElements");
                grid.Rows.Add(true, "Ti", "в диапазоне", "0.3", "1.5");
                Click(panel, "buttonSearch_Click");
                Assert.Equal(new[] { "12Х18Н10Т" }, tree.Nodes.Cast<TreeNode>().SelectMany(f => f.Nodes.Cast<TreeNode>()).Select(n => n.Text));
                Click(panel, "buttonConditionsReset_Click");
                Assert.Equal(3, tree.Nodes.Cast<TreeNode>().Sum(f => f.Nodes.Count));
            });
        }
    }
}
