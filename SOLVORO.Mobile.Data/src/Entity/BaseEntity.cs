/*
 * Base class that every entity class here derives from, giving each a database-generated key plus
 * creation and update dates, an external reference, a culture, the owning EventUserId and a
 * policy-accepted flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLVORO.Mobile.Data.Entity
{
	public class BaseEntity
    {
		/// <summary>
		/// Key makes Id the primary key, and Identity lets the database assign it when a row is
		/// inserted, so a new object keeps the default 0.
		/// </summary>
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public int Id { get; set; }
		public DateTime CreatedDate { get; set; }
		public string ExternalReference { get; set; }
		public DateTime LastUpdatedDate { get; set; }
		public string Culture { get; set; }
		public int EventUserId { get; set; }
		public bool IsPolicyAccepted { get; set; }
	}
}
