/*
 * Data contracts exchanged with the CMS web service: content and contributed items carrying
 * serialized objects, account and form submissions, a member's data from a third-party gym system,
 * and lesson booking with its reservation result. The types hold no logic. Enums passed as numbers
 * keep their values only while their members keep their order.
 */
using System;

namespace Velrivel.CMSApi.MobileCMSWebservice
{
    // The data types of the CMS web service, with the members that the app uses.

    // A content item: its serialized ContentObject and where it belongs.
    public class Content
    {
        public int ContentId { get; set; }
        public string SectionId { get; set; }
        public int ContentType { get; set; }
        public int ContentStatus { get; set; }
        public string ContentObject { get; set; }
    }

    // A contributed item (category, branch, chat room...): its serialized object and its id.
    public class ContribContent
    {
        public int id { get; set; }
        public string ContribContentObject { get; set; }
    }

    /// <summary>
    /// With no explicit values, Facebook is 0 and GooglePlus is 4, so default(AccountType) is
    /// Facebook.
    /// </summary>
    public enum AccountType { Facebook, Twitter, LinkedIn, Google, GooglePlus }

    public enum GymThirdPartyType
    {
        /// <summary>
        /// After Boss = 1 the members count up implicitly: SoftwareSociety is 2, Velrivel is 8 and
        /// ClubPlanerPXL is 18. Inserting or reordering a member renumbers every later one. NoType
        /// sits at int.MaxValue, outside that run.
        /// </summary>
        NoType = int.MaxValue, Boss = 1, SoftwareSociety, Boss_2012, Milato, Dixys, ClubPlanner, Logifit, Velrivel, ControlPlus,
        Basecamp, Direct365, ClubPlanet, ExercitiaVisimo, PerfectStudio, Ingenium, FysiogeconnectCrebas,
        ClubPlaner, ClubPlanerPXL,
    }

    /// <summary>
    /// Default is 0, so an unset field of this type reads as Default.
    /// </summary>
    public enum ThirdPartyLoginType { Default, SingleLogin }

    public enum ThirdPartyDataType
    {
        /// <summary>
        /// None is an alias of NoType, so both are int.MaxValue and compare equal. From Gymdata = 2
        /// the values count up: Klikschema is 7 and KlikSchema is 8, Clubplanner is 9 and
        /// ClubPlanner is 10, and SchoolGesprek is 16. The pairs that differ only in case are
        /// distinct values.
        /// </summary>
        NoType = int.MaxValue, None = NoType, Gymdata = 2, Boss2, Boss2School, SoftwareSociety, FitnessVoordeel, Klikschema, KlikSchema,
        Clubplanner, ClubPlanner, Logifit, Velrivel, Schedule, ParentLogin, SingleLogin, SchoolGesprek,
    }

    public class UserAccountObject
    {
        public string UserId { get; set; }
        public string Link { get; set; }
        public string Val1 { get; set; }
        public string Val2 { get; set; }
        public string Val3 { get; set; }
    }

    public class JobApplyObject
    {
        public int AppId { get; set; }
        public string JobId { get; set; }
        public string JobInfo { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string LinkedIn { get; set; }
        public string Description { get; set; }
    }

    public class ProspectObject
    {
        public int AppId { get; set; }
        public string ProspectName { get; set; }
        public string ProspectEmail { get; set; }
        public string ProspectTelephone { get; set; }
        public string TipperName { get; set; }
        public string TipperEmail { get; set; }
        public string TipperExtraInfo { get; set; }
    }

    // A member as a third-party (gym) system knows them.
    public class GymPersonalInfoObject
    {
        public class Membership
        {
            public string Description { get; set; }
            public string ContractEndDate { get; set; }
            public string LastVisitInfo { get; set; }
        }

        public int ClientId { get; set; }
        public string ClientIdString { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string City { get; set; }
        public string NumVisits { get; set; }
        public string Credits { get; set; }
        public string Val1 { get; set; }
        public string Val2 { get; set; }
        public string Val3 { get; set; }
        public string Val4 { get; set; }
        public Membership[] Memberships { get; set; }
    }

    public class KlikschemaResult
    {
        public string Check { get; set; }
        public string Alert { get; set; }
        public string Url { get; set; }
        public string UserId { get; set; }
        public string UserPass { get; set; }
        public string UserAid { get; set; }
        public string UserSid { get; set; }
    }

    /// <summary>
    /// Open is 0, the value of an unset GymLesStatus.
    /// </summary>
    public enum GymLesStatus { Open, Full, Reservation_Passed, ClubPlanner_Cancelled }

    // A lesson that can be booked.
    public class GymBookLessonInfo
    {
        public int Id { get; set; }
        public DateTime LessonDate { get; set; }
        public string LessonDateString { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so a lesson with no status stays distinct from Open, which is 0.
        /// </summary>
        public GymLesStatus? LesStatus { get; set; }
        /// <summary>
        /// Nullable, so a missing count is null rather than 0, which would read as a full lesson.
        /// </summary>
        public int? FreeSlots { get; set; }
    }

    // A lesson that the member has booked.
    public class GymLessonInfoObject
    {
        public int Id { get; set; }
        public int LessonId { get; set; }
        public int ActivityId { get; set; }
        public string Name { get; set; }
        public string FriendlyName { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public DateTime LessonDate { get; set; }
        public string LessonDateString { get; set; }
    }

    /// <summary>
    /// Each member is its own bit, so a result may combine several. For example, Successful |
    /// Reservation_OnWaitinglist is 1 + 16384 = 16385. Test members with HasFlag or a bitwise and
    /// rather than equality.
    /// </summary>
    [Flags]
    public enum GymLessonReservationStatusCode
    {
        Successful = 1, PositionReleased = 2, Reservation_Ok = 4, Reservation_AlreadyReserved = 8,
        Reservation_AlreadyRegistred = 16, Reservation_LessonIsDone = 32, Reservation_NotPossibleToday = 64,
        Reservation_Full = 128, Reservation_NotPossible = 256, Reservation_NotMember = 512,
        Reservation_MedicalCheckRequired = 1024, Reservation_ObsoleteClub = 2048, Reservation_UnknownError = 4096,
        Reservation_LimitReached = 8192, Reservation_OnWaitinglist = 16384, Reservation_YouCantJoinTwoWaitinglists = 32768,
    }

    public class GymLessonReservationResult
    {
        public GymLessonReservationStatusCode ReservationStatus { get; set; }
        public string ReservationMessage { get; set; }
        public DateTime ReservationDate { get; set; }
        /// <summary>
        /// Nullable, so a result without a position carries null rather than 0.
        /// </summary>
        public int? WaitinglistPosition { get; set; }
    }
}
