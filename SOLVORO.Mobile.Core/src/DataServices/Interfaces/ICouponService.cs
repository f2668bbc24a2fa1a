/*
 * Declares listing the guest's coupons, with a flag that forces a refresh, and redeeming one
 * coupon by reference for a success flag.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ICouponService : IBaseDataService
    {
        Task<IList<GuestCoupon>> GetCoupons(bool isForceRefresh);

        Task<bool> RedeemCoupon(string guestCouponReference);
    }
}
