using Sce.PlayStation.HighLevel.UI;

namespace MelneNo
{
	/// <summary>
	/// A short message that hides itself a few seconds after it is shown.
	/// </summary>
	public class Toast : Dialog
	{
		const float SHOW_TIME = 3500;
		private Label toast_label;
		private float shownTime = 0;

		public Toast()
			: base(null, null)
		{
			toast_label = new Label();
			toast_label.Name = "toast_label";
			toast_label.HorizontalAlignment = HorizontalAlignment.Center;
			this.AddChildLast(toast_label);
		}

		public void setText(string text)
		{
			toast_label.Text = text;
		}

		protected override void OnUpdate(float elapsedTime)
		{
			base.OnUpdate(elapsedTime);
			shownTime += elapsedTime;
			if (shownTime > SHOW_TIME) {
				shownTime = 0;
				Hide();
			}
		}
	}
}
