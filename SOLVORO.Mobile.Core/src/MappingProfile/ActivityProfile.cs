/*
 * Maps a stored Activity entity onto an ActivityViewModel member by member, using AutoMapper's
 * name matching.
 */
using AutoMapper;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.MappingProfile
{
    public class ActivityProfile : Profile
    {
        public ActivityProfile()
        {
            CreateMap<Activity, ActivityViewModel>();
        }
    }
}
