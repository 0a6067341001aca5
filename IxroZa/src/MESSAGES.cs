namespace IxroZa
{
	/// <summary>Captions of the message boxes (Local.MsgBox(text, caption)).</summary>
	public enum MESSAGES { ERROR_ARNING }
}
