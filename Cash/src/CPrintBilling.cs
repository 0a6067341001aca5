/*
 * Declares the public class CPrintBilling with no fields or methods.
 */
namespace Cash
{
	public class CPrintBilling
	{
	}
}
