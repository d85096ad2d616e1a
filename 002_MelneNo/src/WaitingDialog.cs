using Sce.PlayStation.HighLevel.UI;

namespace MelneNo
{
	/// <summary>
	/// Tells the user what the app is waiting for.
	/// </summary>
	public class WaitingDialog : Dialog
	{
		private Label waiting_label;

		public WaitingDialog()
			: base(null, null)
		{
			waiting_label = new Label();
			waiting_label.Name = "waiting_label";
			waiting_label.HorizontalAlignment = HorizontalAlignment.Center;
			this.AddChildLast(waiting_label);
		}

		public void setWaitingText(string text)
		{
			waiting_label.Text = text;
		}
	}
}
