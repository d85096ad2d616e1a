namespace MelneNo
{
	/// <summary>
	/// Receives a reply of NetworkUtil: the body, or null when the request failed.
	/// </summary>
	public interface HttpInterface
	{
		void httpCallBack(int key, string responseStr, object obj);
	}
}
