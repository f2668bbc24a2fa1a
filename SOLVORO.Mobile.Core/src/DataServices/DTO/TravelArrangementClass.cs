/*
 * Lists travel booking classes: Unspecified is 0, the letters A to Z take 1 to 26, and YPlus is 27
 * and is shown as "Y+" through its Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public enum TravelArrangementClass
    {
        Unspecified = 0,
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        K,
        L,
        M,
        N,
        O,
        P,
        Q,
        R,
        S,
        T,
        U,
        V,
        W,
        X,
        Y,
        Z,
        [Display(Name = "Y+")]
        YPlus
    }
}
