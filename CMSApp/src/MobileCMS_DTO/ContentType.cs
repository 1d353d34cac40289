namespace MobileCMS_DTO
{
    // The kind of a section or content item. The numbers are the ones the CMS stores
    // (content items name their related content by number, e.g. chat rooms are 19 and chat
    // messages 220).
    public enum ContentType
    {
        Unknown = -1,
        None = 0,
        ContentList = 1, ContentDetail = 2, Contents = 3, News = 4, PreviewList = 6,
        // Lesson, event and job lists carry the numbers the content list checks (10000, 140, 180);
        // their result lists are the same sections (GymLessonRequests, EventSection, JobSection).
        GenericList = 7, FilterList = 10000, EventList = 140, JobList = 180, Location = 11, Link = 12,
        Poll = 13, SettingsNew = 14, Favorite = 15, ContactForm = 16, OnlineAppointments = 17,
        Category = 18, Chat = 19, ChatMessage = 220, ClassBoard = 21, InstructorList = 22, Newsboard = 23,
        RegistrationListForEachTraining = 24, BranchIntroduction = 25, GymTest = 26, GymExercise = 27,
        GymExerciseFunction = 28, GymTips = 29, GymInformationScreen = 30, GymAfsprakenNHNZiekenhuis = 31,
        TechnoGym = 32, GymSyx = 33, Synrgy360 = 34, Webshop_MiraLor = 35, Webshop_LorleVia = 36,
        School_Contact = 37, GameMemory_Memory = 38, GameMemory_Puzzle = 39, GymLifeFitness = 40,
        GymFitnessVoordeelpas = 41, GymKlikschemaLogin = 42, GymClub = 43, GymMedischePassendheidDialoog = 44,
        WeatherRadar = 45, InsuranceSchadeFormulier = 46, InsuranceSAFSchadeFormulier = 47, BusinessCard = 48,
        InfoForm = 49, PersonalInbox = 50, Scanner = 51, Scanner1 = 52, Scanner2 = 53, BarcodeScanner = 54,
        AppLauncher1 = 55, DynamicMenu = 56, DynamicContent = 57, MultiMedia = 58, Media = 59, Video = 60,
        PhotoGallery = 61, Gallery = 62, GalleryGrid = 63, Albums = 64, Postcards = 65, NewsPagePhoto = 66,
        TextImageList = 67, Board = 69, EventSection = EventList, JobSection = JobList,
        ContactSection = 73, LocationSection = 74, LocationZipCode = 75, GenericListSection = 76,
        GymInstructorSection = 77, GymTrainingSection = 78, GymTrainingsTimes = 79, GymSchedule = FilterList,
        GymLesson = 81, GymLessonRequests = FilterList, Lesson_Boss = 83, Lesson_Boss2 = 84, Lesson_Dixys = 85,
        Lesson_ClubPlanner = 86, Lesson_Logifit = 87, Lesson_Velrivel = 88, Lesson_ControlPlus = 89,
        UsersGroups = 90, USR_CATEGORY = 91, ProfileImage = 92, Mail = 93, Folder = 94, Generic = 95,
        WelkNieuwsItem1 = 96, WelkNieuwsItem2 = JobList, MeeldenInsurance_REMOVED = 98, SWIMSYX_MYPAGE = 99,
        UNDEFINED = 100,
        // Names the detail screen uses for the routed section types it shows: a news item is shown
        // by the News section, an article by the ContentDetail page, an agenda item by the EventList,
        // a lesson (GymSchedule) by the FilterList and a job (WelkNieuwsItem2) by the JobList.
        NewsItem = News, Article = ContentDetail, Agenda = EventList,
        // What a section shows within its type (AppSection.ContentSpecificValue).
        GymlessonsSection = 90000, Scheduled = 90001, AgendaContent = 90002, FotoAlbum = 90003,
        GenericGenometrie = 90004, MedischePassend_DoorTraining = 90005, OnlineContactForms = 90006,
        OnlineContactPlus = 90007, Uitvaartkrans_Catalogus = 90008, WebPageSection = 90009,
        CustomFormSection = 90010, ScheduleContactSection = 90011,
        SAFStudentData = 101, WebExternal = 102, WebExternalCache = 103,
        Branch = 490,
    }

    // The content-specific values of sections, as the screens name them.
    public static class ContentSpecificType
    {
        public const ContentType None = ContentType.None;
        public const ContentType FotoAlbum = ContentType.FotoAlbum;
        public const ContentType GenericGenometrie = ContentType.GenericGenometrie;
        public const ContentType MedischePassend_DoorTraining = ContentType.MedischePassend_DoorTraining;
        public const ContentType OnlineContactForms = ContentType.OnlineContactForms;
        public const ContentType OnlineContactPlus = ContentType.OnlineContactPlus;
        public const ContentType Uitvaartkrans_Catalogus = ContentType.Uitvaartkrans_Catalogus;
    }

    public static class ContentSpecificValue
    {
        public const ContentType GymlessonsSection = ContentType.GymlessonsSection;
        public const ContentType WebPageSection = ContentType.WebPageSection;
        public const ContentType CustomFormSection = ContentType.CustomFormSection;
        public const ContentType ScheduleContactSection = ContentType.ScheduleContactSection;
    }

    // Application kinds named by the screens, as values of AppConfig.AppType.
    public static class ApplicationType
    {
        public const Objects.AppType NONE = Objects.AppType.NONE;
        public const Objects.AppType Gym = Objects.AppType.Gym;
        public const Objects.AppType Celebrity = Objects.AppType.Celebrity;
    }

    namespace Enums
    {
        // Section types that the home screens test for, as SectionType values.
        public static class AppSectionTypeEnum
        {
            public const ContentType PersonalInbox = ContentType.PersonalInbox;
            public const ContentType SAFStudentData = ContentType.SAFStudentData;
        }
    }

    namespace Objects
    {
        // Section types of external web content, as SectionType values.
        public static class SectionGenericType
        {
            public const ContentType WebExternal = ContentType.WebExternal;
            public const ContentType WebExternalCache = ContentType.WebExternalCache;
        }
    }
}
