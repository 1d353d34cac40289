/*
 * Login kinds. GymLogin is the only value, 0, which is also the default.
 */
namespace MobileCMS_DTO.Enums
{
    public enum LoginType
    {
        GymLogin = 0,
    }
}
