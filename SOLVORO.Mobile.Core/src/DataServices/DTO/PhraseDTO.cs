/*
 * A phrase as the server sends it: its pronunciation, translation and audio, plus per-culture
 * entries that each name a section and a source phrase.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class PhraseDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public string Pronounciation { get; set; }

        public string Translation { get; set; }

        public string Audio { get; set; }

        /// <summary>
        /// Nothing in this type keeps the cultures in this list unique.
        /// </summary>
        public List<PhraseTranslationDTO> Translations { get; set; }
    }

    public class PhraseTranslationDTO
    {
        public string Culture { get; set; }

        public string Section { get; set; }

        public string SourcePhrase { get; set; }
    }
}
