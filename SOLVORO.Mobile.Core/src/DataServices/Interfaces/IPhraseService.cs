/*
 * Declares one call returning translated phrases as an enumerable, with the IBaseDataService
 * events.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IPhraseService : IBaseDataService
    {
        Task<IEnumerable<TranslatedPhrase>> GetPhrases();
    }
}
