using System.Windows.Forms;

namespace SODA
{
  /// <summary>
  /// class for detailed stock entries
  /// </summary>
  public class SODABatchClass
  {
    /// <summary>
    /// Barcode defaults to empty and quantity to zero, so a new entry is never null before it is
    /// filled.
    /// </summary>
    public string barcode = "";
    public decimal quantity =  0;
  }


}
