/*
 * Entity storing a source phrase's translation within a section, with pronunciation and audio
 * fields.
 */
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Entity
{
    public class TranslatedPhrase : BaseEntity
    {
        public string SourcePhrase { get; set; }
        public string Section { get; set; }
        public string Translation { get; set; }
		public string Pronounciation { get; set; }
		public string Audio { get; set; }
    }
}
