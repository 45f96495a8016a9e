using System;
using System.Windows.Forms;

namespace OLMFileExporter
{
    public partial class MainForm
    {
        private delegate void _LoadOLM();
        private delegate void _LoadPic(int val);
        private delegate void _ShowFileLoadProgress(int percent);
        private delegate void _LoadMess(string val);

        /// <summary>
        /// The imageList1 index for a folder's kind: 1 contacts, 2 calendar, 3 tasks, 4 journal, 5 notes, 6 RSS, else 0 (mail).
        /// </summary>
        private static int GetImageIndexFromName(string name)
        {
            string n = (name ?? string.Empty).ToLower();
            if (n.Contains("contact") || n == "address book") return 1;
            if (n.Contains("calendar")) return 2;
            if (n.Contains("task")) return 3;
            if (n.Contains("journal")) return 4;
            if (n.Contains("note")) return 5;
            if (n.Contains("rss") || n == "news feed") return 6;
            return 0;
        }

        private void SetNavFilterButtonState(Button button, bool active)
        {
            button.Font = active ? AppTheme.UIFontBold : AppTheme.UIFont;
            button.ForeColor = active ? AppTheme.AccentText : AppTheme.PrimaryText;
            button.BackColor = active ? AppTheme.PanelHeaderBack : AppTheme.FormBack;
        }

        /// <summary>
        /// Each filter button but All stands for the name of _navPaneOrder at its place; All clears the filter.
        /// </summary>
        private void btnNav_Click(object sender, EventArgs e)
        {
            Button[] navButtons = { btnNavMail, btnNavCalendar, btnNavContacts, btnNavTasks, btnNavNotes, btnNavJournal };
            int index = Array.IndexOf(navButtons, sender);
            _currentNavFilter = index < 0 ? null : _navPaneOrder[index];
            SetNavFilterButtonState(btnNavAll, index < 0);
            for (int i = 0; i < navButtons.Length; i++)
                SetNavFilterButtonState(navButtons[i], i == index);
            if (arrParentNodes.Count > 0)
                LoadOLM();
        }

        /// <summary>
        /// Keeps in the tree only the folders of the filter's kind, and the folders that hold one.
        /// </summary>
        private void ApplyNavFilter(string filter)
        {
            int[] kinds = { 0, 2, 1, 3, 5, 4 };
            int index = _navPaneOrder.IndexOf(filter);
            if (index >= 0 && firstNode != null)
                KeepFoldersOfKind(firstNode.Nodes, kinds[index]);
        }

        /// <summary>
        /// The export takes the folders whose nodes are ticked.
        /// </summary>
        private static void AddCheckedFolders(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked && node.Tag is FolderNodeTag tag)
                    Program.arrSelectedFolders.Add(tag.Path);
                AddCheckedFolders(node.Nodes);
            }
        }

        private static void KeepFoldersOfKind(TreeNodeCollection nodes, int kind)
        {
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                KeepFoldersOfKind(nodes[i].Nodes, kind);
                if (nodes[i].Nodes.Count == 0 && nodes[i].ImageIndex != kind)
                    nodes.RemoveAt(i);
            }
        }
    }
}
