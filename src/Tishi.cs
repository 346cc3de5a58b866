/*
 * A small dialog form with a text box and two buttons; button4 closes it, and Dispose releases the
 * components container together with the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyroLix
{
	public partial class Tishi : Form
	{
		private TextBox textBox1;
		private Button button4;
		private Button button1;
		private IContainer components = null;

		public Tishi()
		{
			this.InitializeComponent();
		}
		private void button4_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
