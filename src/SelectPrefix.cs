using System;
using System.Windows.Forms;

namespace ICExpress
{
    public partial class SelectPrefix : Form
    {
        private string _name;

        public string SelectedPrefix
        {
            get
            {
                return textBoxPrefix.Text;
            }
        }

        public SelectPrefix(string prefix, string name)
        {
            InitializeComponent();
            textBoxPrefix.Text = prefix;
            _name = name;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The camera being renamed holds the prefix "random" while this dialog is open, so its
            // own prefix is not counted; a prefix that another camera has keeps the dialog open.
            if (!((Form1)Owner).IsPrefixUnique(SelectedPrefix, _name))
            {
                MessageBox.Show("The prefix \"" + SelectedPrefix + "\" is already used by another camera.", "Set Prefix",
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
