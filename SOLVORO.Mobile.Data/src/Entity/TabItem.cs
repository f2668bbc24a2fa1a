/*
 * Entity recording whether the tab for a given feature type is shown.
 */
using System;
using Microsoft.EntityFrameworkCore;
using SOLVORO.Mobile.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    public class TabItem : BaseEntity
    {
        // Type
        public FeatureType Type { get; set; }
        
        // Visible
        public bool IsVisible { get; set; }
    }
}
