namespace IxroZa
{
	/// <summary>
	/// What a screen is asked to do: stock movements of the barcode screens (F_BarCode,
	/// BCMovementForm) and record actions of the contact/project/job pages.
	/// </summary>
	public enum ActionGSM
	{
		None,
		In,
		Out,
		InSimple,
		OutSimple,
		InSimpleRepeat,
		OutSimpleRepeat,
		InSimpleCreate,
		OutSimpleCreate,
		InFastCreate,
		InSimpleAuto,
		New,
		Modif,
		Mail,
		Web
	}
}
