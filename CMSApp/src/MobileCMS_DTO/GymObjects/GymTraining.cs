/*
 * Plain data for one gym training: its name, description, image, a link and whether it is
 * bookable.
 */
namespace MobileCMS_DTO.GymObjects
{
    public class GymTraining
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string Link1 { get; set; }
        public bool Bookable { get; set; }
    }
}
