// Stand-in for the native dialog plug-in (a native Yes/No dialog): it prints the labels and the
// question, and answers with the button the start was told to press (Answer) until that dialog is dismissed.
using System;
using UnityEngine;

public class DialogManager
{
	static DialogManager instance;
	public static DialogManager Instance { get { return instance ?? (instance = new DialogManager()); } }
	public string DecideLabel, CancelLabel;
	public bool IsShowing { get; private set; }
	Action<bool> pending;
	int nextId = 1, shownId;

	public void SetLabel(string decide, string cancel, string close) { DecideLabel = decide; CancelLabel = cancel; }
	public int ShowSelectDialog(string title, string message, Action<bool> callback)
	{
		pending = callback; IsShowing = true;
		Engine.Report("dialog: " + title + " / " + message + " [" + DecideLabel + "|" + CancelLabel + "]");
		return shownId = nextId++;
	}
	public void DissmissDialog(int id) { if (id != shownId) return; if (IsShowing) Engine.Report("dialog: dismissed"); IsShowing = false; pending = null; }
	/// <summary>The person's answer (the start's "answer yes|no").</summary>
	public void Answer(bool yes)
	{
		if (!IsShowing) return;
		var cb = pending; IsShowing = false; pending = null;
		cb?.Invoke(yes);
	}
	public static void Reset() { instance = null; }
}
