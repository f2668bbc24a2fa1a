/*
 * Declares turning a code string into a stream of barcode data.
 */
using System.IO;

namespace SOLVORO.Mobile.Core.Services.Interfaces
{
    public interface IBarcode
    {
        Stream GenerateBarcodeStream(string code);
    }
}
