/*
 * Marks content as None (0, the default) or Moderated (1).
 */
namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public enum ModerationType
    {
        None,
        Moderated
    }
}
