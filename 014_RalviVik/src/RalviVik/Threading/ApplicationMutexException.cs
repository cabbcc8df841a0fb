/*
 * Exception type that carries only a message and can be serialized.
 */
using System;

namespace RalviVik.Threading
{
	[Serializable]
	public class ApplicationMutexException : Exception
	{
		public ApplicationMutexException(string msg)
			: base(msg)
		{
		}
	}
}
