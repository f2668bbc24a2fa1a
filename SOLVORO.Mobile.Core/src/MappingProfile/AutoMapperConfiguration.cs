using AutoMapper;

namespace SOLVORO.Mobile.Core.MappingProfile
{
    /// <summary>
    /// Builds the app's mapper from every profile in this assembly.
    /// </summary>
    public static class AutoMapperConfiguration
    {
        public static IMapper CreateMapper()
        {
            var configuration = new MapperConfiguration(cfg => cfg.AddMaps(typeof(AutoMapperConfiguration).Assembly));

            return configuration.CreateMapper();
        }
    }
}
