using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Keyoti.RapidSpell;

namespace RapidTernTestVB.RapidTernTest;

public partial class CustomTextBoxUtilityAdapter : TextBoxUtilityAdapter
{
	[DebuggerNonUserCode]
	static CustomTextBoxUtilityAdapter()
	{
		__ENCList = new List<WeakReference>();
	}

	public CustomTextBoxUtilityAdapter(AYTTern advText)
		: base((IAYTTextBox)advText)
	{
		__ENCAddToList(this);
	}

	[DebuggerNonUserCode]
	private static void __ENCAddToList(object value)
	{
		checked
		{
			lock (__ENCList)
			{
				if (__ENCList.Count == __ENCList.Capacity)
				{
					int liveCount = 0;
					int lastIndex = __ENCList.Count - 1;
					for (int i = 0; i <= lastIndex; i++)
					{
						WeakReference weakReference = __ENCList[i];
						if (weakReference.IsAlive)
						{
							if (i != liveCount)
							{
								__ENCList[liveCount] = __ENCList[i];
							}
							liveCount++;
						}
					}
					__ENCList.RemoveRange(liveCount, __ENCList.Count - liveCount);
					__ENCList.Capacity = __ENCList.Count;
				}
				__ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
			}
		}
	}
}
