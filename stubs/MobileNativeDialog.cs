// Stand-in for the Android native dialog plugin: it prints the yes/no dialog and keeps it open
// until the host answers it through MobileNativeDialog.Answer (the host's "answer yes|no").
using System;
using UnityEngine;

public enum MNDialogResult { YES, NO }

public class MobileNativeDialog
{
	static MobileNativeDialog open;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message)
	{
		Debug.Log("Dialog: " + title + ": " + message + " [yes/no]");
		open = this;
	}

	// Host hook: completes the open dialog, if any, with YES or NO and closes it.
	public static void Answer(bool yes)
	{
		MobileNativeDialog dialog = open;
		open = null;
		if (dialog != null && dialog.OnComplete != null) dialog.OnComplete(yes ? MNDialogResult.YES : MNDialogResult.NO);
	}
}
