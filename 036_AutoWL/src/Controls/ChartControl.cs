using System.ComponentModel;
using System.Windows.Forms;


namespace AutoWL.Controls
{
	public class ChartControl : UserControl
	{
		private System.ComponentModel.IContainer components;


		public ChartControl()
		{
			InitializeComponent();
		}

		public void SaveChart(
			string fileName,
			double[] xArray, double[] yArray,
			int width, int height, string title, string xTitle, string yTitle)
		{
			CustomizeChart(
				width, height, 
				title, xTitle, yTitle);
		}

		private void CustomizeChart(
			int width, int height,
			string title, string xTitle, string yTitle)
		{
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
