namespace DrabeTia.Client
{
    /// <summary>
    /// Summary description for TypingStatusEnum.
    /// </summary>
	public enum TypingStatusEnum
	{
		/// <summary>
		/// Only Typing lets playbar commands run.
		/// </summary>
		NotTyping = 0,
		StartingJob = 1,
		Typing = 2,
		CompletingTyping = 3
	}
}
