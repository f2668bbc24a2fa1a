/*
 * Declares a single call that starts card scanning and returns nothing.
 */
namespace SOLVORO.Mobile.Core.Services.Interfaces
{
    public interface ICreditCardScannerService
    {
        void StartScanning();
    }
}
