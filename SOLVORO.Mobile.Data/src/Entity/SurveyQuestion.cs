/*
 * One numbered survey question tied to its survey by the non-nullable SurveyId. It has a
 * SurveyQuestionType, a required flag, a MaximumAnswers limit, a set of options, an instruction
 * and optional link text and URI.
 */
using OA.Mobile.Framework.Data;
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    public class SurveyQuestion : BaseEntity
    {
        public int QuestionNumber { get; set; }

        /// <summary>
        /// The nullable key means the question need not be tied to any taxonomy term.
        /// </summary>
        public int? TaxonomyTermId { get; set; }

        public SurveyQuestionType Type { get; set; }

        /// <summary>
        /// MaximumAnswers defaults to 0, and nothing here checks it against the number of Options.
        /// </summary>
        public int MaximumAnswers { get; set; }

        public int SurveyId { get; set; }

        public string Question { get; set; }

        public bool IsRequired { get; set; }

        public ICollection<SurveyQuestionOption> Options { get; set; }

        public string Instruction { get; set; }
        public string LinkText { get; set; }
        public string LinkUri { get; set; }
    }
}
