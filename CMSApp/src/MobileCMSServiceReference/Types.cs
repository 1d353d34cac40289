/*
 * Plain data classes with no logic: the app fills in the requests and reads back the results,
 * mostly as a ...Request paired with the ...Result of the same name. Some results feed later
 * requests. AuthenticateResult's two client ids go into GetAppointmentsRequest, and
 * LLVSAuthenticateResult.PersonId, together with a LessonGroup.Id, goes into the three LLVS
 * requests. The four classes at the top add nothing to their MobileCMS_DTO bases, so each can be
 * used wherever its base type is expected. BranchId is nullable in most requests but a plain int
 * in a few, where it is 0 unless set.
 */
using System;
using MobileCMS_DTO;

namespace MobileCMSServiceReference
{
    // The requests, results and data types of the CMS service, with the members the app uses.
    // Requests name the app and branch they are for and carry the hash that signs them.

    // The service's app configuration has the shape of the app's own (MobileCMS_DTO), so that
    // the one converts into the other by serialization or mapping.
    public class AppConfig : MobileCMS_DTO.Objects.AppConfig { }
    public class MobileAppConfig : MobileCMS_DTO.Objects.MobileAppConfig { }
    public class WebsiteConfig : MobileCMS_DTO.Objects.WebsiteConfig { }
    public class WPItemInfo : MobileCMS_DTO.Objects.WPItemInfo { }

    /// <summary>
    /// Asks for one app's configuration by AppId. A null BranchId names no branch, and SkipCache is
    /// false unless it is set.
    /// </summary>
    public class GetAppConfigRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public bool SkipCache { get; set; }
        public string Hash { get; set; }
    }

    /// <summary>
    /// Carries only the secret, with no AppId, BranchId or Hash.
    /// </summary>
    public class GetAppConfigByAppSecretRequest
    {
        public string AppSecret { get; set; }
    }

    public class GetAppConfigResult
    {
        /// <summary>
        /// Config is the service's AppConfig, which is also a MobileCMS_DTO.Objects.AppConfig, so
        /// it can be handed on as it is.
        /// </summary>
        public AppConfig Config { get; set; }
    }

    public class SearchForContainerAppsRequest
    {
        /// <summary>
        /// AppType is a plain int here, not the AppType enum of MobileCMS_DTO.Objects.
        /// </summary>
        public int AppType { get; set; }
        public string SearchTerm { get; set; }
    }

    // An app that a container app can open.
    public class ContainerApp
    {
        public int AppId { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
    }

    public class SearchForContainerAppsResult
    {
        public ContainerApp[] AppList { get; set; }
    }

    /// <summary>
    /// BranchId is a plain int in this request, so it is 0 when not set.
    /// </summary>
    public class GetAppStoreDataRequest
    {
        public int AppId { get; set; }
        public int BranchId { get; set; }
        public string Hash { get; set; }
    }

    public class GetAppStoreDataResult
    {
        public string ItunesUrl { get; set; }
        public string PlayStoreUrl { get; set; }
    }

    // Content item types that category filters select by.
    public static class ContentItem
    {
        /// <summary>
        /// These are plain int constants, which match the int CategoryFilterData.ContentType. They
        /// are not values of the ContentType enum, in which Scheduled is 90001.
        /// </summary>
        public static class ItemContentTypes
        {
            public const int Scheduled = 200;
            public const int ScheduledRoom = 201;
        }
    }

    public class GetContentItemsRequest
    {
        /// <summary>
        /// Categories holds category strings, and ContentType holds an int such as
        /// ContentItem.ItemContentTypes.Scheduled (200).
        /// </summary>
        public class CategoryFilterData
        {
            public string[] Categories { get; set; }
            public int ContentType { get; set; }
        }

        // A server-side filter with named parameters (e.g. "ExtendedGymLessonFilter").
        public class CustomOperation
        {
            /// <summary>
            /// Each Parameter pairs a name with a string value, so numbers and dates travel as
            /// text.
            /// </summary>
            public class Parameter
            {
                public string ParameterName { get; set; }
                public string Value { get; set; }
            }

            public string Id { get; set; }
            public Parameter[] Parameters { get; set; }
        }

        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string SectionId { get; set; }
        public string Hash { get; set; }
        /// <summary>
        /// Both filters are null unless set, and CustomOperations can hold several operations at
        /// once.
        /// </summary>
        public CategoryFilterData CategoryFilter { get; set; }
        public CustomOperation[] CustomOperations { get; set; }
    }

    // A content item: its serialized ContentObject, with the items it refers to.
    public class Content
    {
        public int Id { get; set; }
        public int ContentType { get; set; }
        /// <summary>
        /// The text is read back with ObjectSerializer.DeserializeObject, which returns null for a
        /// null or empty text, so an item without this text yields no object.
        /// </summary>
        public string ContentObject { get; set; }
        /// <summary>
        /// Each related item is itself a Content with its own ContentType number and text, and it
        /// can carry related items in turn.
        /// </summary>
        public Content[] RelatedContent { get; set; }
    }

    public class GetContentItemsResult
    {
        public Content[] ContentItems { get; set; }
    }

    public class GetContribContentItemsRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string SectionId { get; set; }
        public string ContextSectionId { get; set; }
        /// <summary>
        /// ContentType here is the MobileCMS_DTO.ContentType enum, reached through the using
        /// directive, unlike the int ContentType fields elsewhere in this file.
        /// </summary>
        public int[] ContentIds { get; set; }
        public ContentType ContentType { get; set; }
        public string Hash { get; set; }
    }

    public class ContribContentItem
    {
        public int Id { get; set; }
        /// <summary>
        /// Object holds the item as text, deserialized into one of the MobileCMS_DTO.GenericObjects
        /// types such as Branch or Category.
        /// </summary>
        public string Object { get; set; }
    }

    public class GetContribContentItemsResult
    {
        public ContribContentItem[] Content { get; set; }
    }

    public class GetLessonSchedulesRequest
    {
        public int AppId { get; set; }
        /// <summary>
        /// BranchId is a plain int in this request, 0 unless set.
        /// </summary>
        public int BranchId { get; set; }
        public string Hash { get; set; }
    }

    public class GetLessonSchedulesResult
    {
        public class Period
        {
            /// <summary>
            /// Either end of a period can be null.
            /// </summary>
            public DateTime? Start { get; set; }
            public DateTime? End { get; set; }
        }

        // A timetable of lessons with the periods it runs in.
        public class Schedule
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public bool Active { get; set; }
            public Period[] Periods { get; set; }
        }

        public Schedule[] Items { get; set; }
    }

    public class GetPollsRequest
    {
        public int AppId { get; set; }
        public string DeviceId { get; set; }
        public string Hash { get; set; }
    }

    public class GetPollsResult
    {
        public class Poll
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Question { get; set; }
            public string Description { get; set; }
            public string[] Options { get; set; }
        }

        /// <summary>
        /// PollItem holds a single poll, not a list.
        /// </summary>
        public Poll PollItem { get; set; }
    }

    public class SubmitPollRequest
    {
        public int AppId { get; set; }
        public string DeviceId { get; set; }
        public int PollId { get; set; }
        public int SelectedOption { get; set; }
        public string Hash { get; set; }
    }

    /// <summary>
    /// Modal is 0, so a notification whose DisplayType is never set counts as Modal.
    /// </summary>
    public enum DisplayTypeEnum { Modal, Toast }

    public class QueryNotificationsRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string SectionId { get; set; }
        public string Hash { get; set; }
    }

    public class QueryNotificationsResult
    {
        public class Notification
        {
            public int Id { get; set; }
            public string SectionId { get; set; }
            public string Message { get; set; }
            public DisplayTypeEnum DisplayType { get; set; }
            public int DisplayCount { get; set; }
        }

        public Notification[] Notifications { get; set; }
    }

    public class SendPushUserRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string DeviceId { get; set; }
        public string Message { get; set; }
        public string Hash { get; set; }
    }

    // A like or comment of a user on a content item.
    public class ContentAttributesObject
    {
        public int ContentId { get; set; }
        /// <summary>
        /// AttributeType is an int, given in the same way in GetContentAttributesRequest and
        /// SaveContentAttributeRequest.
        /// </summary>
        public int AttributeType { get; set; }
        public string Username { get; set; }
        public int UserSocialType { get; set; }
        public string SocialName { get; set; }
        public string SocialImage { get; set; }
        /// <summary>
        /// Like is nullable and can be left unset. AddDate is not nullable, and it holds
        /// DateTime.MinValue when not given.
        /// </summary>
        public bool? Like { get; set; }
        public string Comment { get; set; }
        public DateTime AddDate { get; set; }
    }

    public class GetContentAttributesRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public int ContentId { get; set; }
        public int AttributeType { get; set; }
        public string Hash { get; set; }
    }

    public class GetContentAttributesResult
    {
        public ContentAttributesObject[] Items { get; set; }
    }

    public class SaveContentAttributeRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public int ContentId { get; set; }
        public int AttributeType { get; set; }
        /// <summary>
        /// The request sends one string Value, whereas the ContentAttributesObject that
        /// SaveContentAttributeResult gives back has a separate Like flag and Comment.
        /// </summary>
        public string Value { get; set; }
        public string Username { get; set; }
        public int UserSocialType { get; set; }
        public string SocialName { get; set; }
        public string SocialImage { get; set; }
        public string Hash { get; set; }
    }

    public class SaveContentAttributeResult
    {
        public ContentAttributesObject Item { get; set; }
    }

    public class GetUsersGroupsRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        /// <summary>
        /// ClientId is a plain int here, whereas AuthenticateResult.ClientId is nullable, so a null
        /// there must become a value before it goes here.
        /// </summary>
        public int ClientId { get; set; }
        public string Hash { get; set; }
    }

    // The account of a login and the students it looks after, each serialized with their groups.
    public class GetUsersGroupsResult
    {
        public string Account { get; set; }
        public string Students { get; set; }
    }

    /// <summary>
    /// ClubPlanner is the only value and is 0, so an AuthenticateRequest whose InterfaceType is
    /// never set still names it.
    /// </summary>
    public enum InterfaceType { ClubPlanner }

    // A login at a third-party (club) system by user name and birthday.
    public class AuthenticateRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public InterfaceType InterfaceType { get; set; }
        public string UserName { get; set; }
        public DateTime? BirthDay { get; set; }
        public string Hash { get; set; }
    }

    public class AuthenticateResult
    {
        /// <summary>
        /// The client id comes in two forms, a nullable int and a string, which
        /// GetAppointmentsRequest takes back as ClientId and ClientIdString.
        /// </summary>
        public int? ClientId { get; set; }
        public string ClientIdString { get; set; }
    }

    public class AuthenticateAppUserRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Hash { get; set; }
    }

    public class AuthenticateAppUserResult
    {
        /// <summary>
        /// Success is false by default, so a result with the flag unset reads as a failure. UserId
        /// can be null.
        /// </summary>
        public bool Success { get; set; }
        public int? UserId { get; set; }
        public string SessionKey { get; set; }
    }

    public class GetAppointmentsRequest
    {
        public int AppId { get; set; }
        /// <summary>
        /// BranchId is a plain int in this request, 0 unless set.
        /// </summary>
        public int BranchId { get; set; }
        public int? ClientId { get; set; }
        public string ClientIdString { get; set; }
        public string Hash { get; set; }
    }

    // An appointment at the hospital (NHN).
    public class Afspraak
    {
        public string ActivityPublicName { get; set; }
        public string ActivityDescription { get; set; }
        /// <summary>
        /// Planned and ActivityDuration are both nullable and can be missing.
        /// </summary>
        public DateTime? Planned { get; set; }
        public int? ActivityDuration { get; set; }
        public string PlannedEmployeeName { get; set; }
    }

    public class GetAppointmentsResult
    {
        public Afspraak[] Afspraken { get; set; }
    }

    // Swim school (LLVS) login.
    public class AuthenticateRequest1
    {
        /// <summary>
        /// Logs in by user name and password, unlike AuthenticateRequest, which uses a birthday and
        /// an InterfaceType.
        /// </summary>
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Hash { get; set; }
    }

    public class LLVSAuthenticateResult
    {
        /// <summary>
        /// This string id is what LLVSGetFamilyDataRequest, LLVSGetPersonOverviewRequest and
        /// LLVSGetPersonLessengroupDetailRequest take as PersonId.
        /// </summary>
        public string PersonId { get; set; }
    }

    public class Person
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Photo holds the picture as raw bytes rather than as a URL.
        /// </summary>
        public byte[] Photo { get; set; }
    }

    public class SwimmingDiploma
    {
        public string Id { get; set; }
        public string Description { get; set; }
    }

    public class Norm
    {
        public string Shortname { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
    }

    // The scores of a pupil per norm of a lesson group, on a date.
    public class Score
    {
        /// <summary>
        /// Date is not nullable, so it holds DateTime.MinValue when missing.
        /// </summary>
        public DateTime Date { get; set; }
        public int[] Result { get; set; }
    }

    public class Employee
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public class LessonGroup
    {
        /// <summary>
        /// This Id is what LLVSGetPersonLessengroupDetailRequest takes as LessonGroupId.
        /// </summary>
        public string Id { get; set; }
        public string Shortname { get; set; }
        public string Fullname { get; set; }
        /// <summary>
        /// StillInGroup and Amount are nullable, and AggregateScore and LastScore are separate
        /// Score objects that are null unless set.
        /// </summary>
        public bool? StillInGroup { get; set; }
        public int? Amount { get; set; }
        public Norm[] Norms { get; set; }
        public Score AggregateScore { get; set; }
        public Score LastScore { get; set; }
        public Employee[] Employees { get; set; }
    }

    public class LLVSGetFamilyDataRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string PersonId { get; set; }
        public string Hash { get; set; }
    }

    public class LLVSGetFamilyDataResult
    {
        /// <summary>
        /// Persons can hold several people, and each Id can serve as PersonId in the other LLVS
        /// requests.
        /// </summary>
        public Person[] Persons { get; set; }
    }

    public class LLVSGetPersonOverviewRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string PersonId { get; set; }
        public string Hash { get; set; }
    }

    public class LLVSGetPersonOverviewResult
    {
        public Person Data { get; set; }
        public SwimmingDiploma[] Diplomas { get; set; }
        public LessonGroup[] Lessongroups { get; set; }
    }

    public class LLVSGetPersonLessengroupDetailRequest
    {
        public int AppId { get; set; }
        public int? BranchId { get; set; }
        public string PersonId { get; set; }
        public string LessonGroupId { get; set; }
        public string Hash { get; set; }
    }

    public class LLVSGetPersonLessengroupDetailResult
    {
        /// <summary>
        /// Les holds a single LessonGroup rather than a list.
        /// </summary>
        public LessonGroup Les { get; set; }
    }
}
