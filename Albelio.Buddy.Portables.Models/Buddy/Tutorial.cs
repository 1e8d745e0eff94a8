/*
 * Bundles the text of the app's help prompts with per-user tutorial and login state. Most prompts
 * are a _TITLE and _MESSAGE constant pair, many with an _IMAGE file name, and most pairs share
 * their prefix with a bool property further down. FacebookUI pairs with the Facebook_ constants,
 * FirstFacebookLogin has no constants, and the Power_ constants have no flag. The class itself
 * holds no logic, so it never links a prompt to its flag or changes any flag.
 */
namespace Albelio.Buddy.Portables.Models.Buddy
{
    public class Tutorial
    {
        /// <summary>
        /// Login method kept in LoggedInType. By implicit numbering None is 0, Facebook 1 and
        /// Friendit 2, so None is what a new Tutorial holds; inserting or reordering members
        /// changes these numbers for anything storing them as integers.
        /// </summary>
        public enum LogInType
        {
            None,
            Facebook,
            Friendit
        }

        /// <summary>
        /// Every text here is const, so its value is copied into each assembly compiled against it;
        /// after changing a text, those assemblies need rebuilding to show it. Inner quotes are
        /// escaped as \" so they stay part of the string.
        /// </summary>
        public const string FirstTime_TITLE = "New to Friendit?";
        public const string FirstTime_MESSAGE = "Would you like to enable Help Features that will help you learn Friendit?  You can enable this anytime from \"Settings\".";

        /// <summary>
        /// Pairs with the DoHelpFeatures flag; the FirstTime message above refers to these features
        /// being enabled from "Settings".
        /// </summary>
        public const string DoHelpFeatures_TITLE = "What are help features?";
        public const string DoHelpFeatures_MESSAGE = "Help features are messages that will pop up the first time you use any button or feature in Friendit. It will give you a short explanation of what the button or feature does, how to use it, and any shortcuts that are availabe.";

        /// <summary>
        /// These pair with the FacebookUI flag, not with a property called Facebook.
        /// </summary>
        public const string Facebook_TITLE = "Facebook";
        public const string Facebook_MESSAGE = "Friendit uses your Facebook account to create your Friendit account.  Friendit only use your name, age, and 5 photos from Facebook which you can update later from your \"Profile\".  Friendit will not make posts to your Facebook.";
        
        public const string ProspectUI_TITLE = "Prospects";
        /// <summary>
        /// Messages quote other prompts' titles, here "Settings" and "Search For Categories", so a
        /// renamed _TITLE has to be changed in each message that quotes it.
        /// </summary>
        public const string ProspectUI_MESSAGE = "This is where you will find your friends based on your \"Settings\" and \"Search For Categories\".";
        /// <summary>
        /// Same image file name as MyProfileUI_IMAGE.
        /// </summary>
        public const string ProspectUI_IMAGE = "socialnetwork14.png";

        /// <summary>
        /// No _IMAGE constant for this prompt, as for the FirstTime, DoHelpFeatures and Facebook
        /// prompts.
        /// </summary>
        public const string MatchesProfileUI_TITLE = "Match Profile";
        public const string MatchesProfileUI_MESSAGE = "This is where you can view your matches profile.  You can click on the main image to zoom-in or report the image.  You can click on the image thumbs to change them to the main image.  You can also use the bottom tool bar to \"Skip\", \"Block\", and \"Nudge\" or \"Swipe left\" and \"Swipe right\".";
       
        public const string MyProfileUI_TITLE = "My Profile";
        public const string MyProfileUI_MESSAGE = "This is where you can see what your profile looks like to other users.  You can also change out your profile pictures by clicking on the main image and then hitting a swap option on the bottom tool bar.";
        public const string MyProfileUI_IMAGE = "socialnetwork14.png";
        
        public const string Reverse_TITLE = "Reverse";
        public const string Reverse_MESSAGE = "Reverse will take you back to the previous user.  Use this to go back when you accidently skipped or blocked a user.  You can go back multiple times if needed.";
        public const string Reverse_IMAGE = "refresh62.png";

        public const string Skip_TITLE = "Skip";
        public const string Skip_MESSAGE = "This will remove this user from your searches temporarily.  If you want to remove the user permanently you can use the \"Block\" button or swipe left.";
        public const string Skip_IMAGE = "forward18.png";

        public const string Block_TITLE = "Block";
        public const string Block_MESSAGE = "This will permanently remove the user from your future searches.  Only use this if you never want to see this user again. Shortcut: Swipe left.";
        public const string Block_IMAGE = "close19.png";

        /// <summary>
        /// The Add and Nudge messages both say the user stays hidden until they "Add" you, so the
        /// two need to stay consistent if that rule changes.
        /// </summary>
        public const string Add_TITLE = "Add";
        public const string Add_MESSAGE = "This will anonymously add the user to your \"Matches\" but this user will not be visible until they \"Add\" you.  You can use the \"Nudge\" button to send a message immediately.  Shortcut: Swipe right.";
        public const string Add_IMAGE = "plusw24.png";

        public const string Nudge_TITLE = "Nudge";
        public const string Nudge_MESSAGE = "This will notify the user that you want to start a conversation immediately.  It also adds them to your \"Matches\" but the user will not be visible until they \"Add\" you.";
        public const string Nudge_IMAGE = "hand32.png";

        public const string Report_TITLE = "Report";
        public const string Report_MESSAGE = "This will let moderators know that this person's profile or pictures has offensive content or violated any of the usage agreement.  Moderators will handle the report within 24 hours.";
        public const string Report_IMAGE = "book135.png";

        /// <summary>
        /// The swipe prompts restate the Block and Add messages as shortcuts, so a wording change
        /// to Block or Add needs mirroring here and in SwipeRightAdd.
        /// </summary>
        public const string SwipeLeftBlock_TITLE = "Swipe left: Block";
        public const string SwipeLeftBlock_MESSAGE = "This is the shortcut for the \"Block\" button.  This will remove this user from your searches permanently.  If you want to remove the user temporarily you can use the \"Skip\" button.";
        public const string SwipeLeftBlock_IMAGE = "onew53.png";

        public const string SwipeRightAdd_TITLE = "Swipe right: Add";
        public const string SwipeRightAdd_MESSAGE = "This is the shortcut for the \"Add\" button.  This will anonymously add the user to your \"Matches\" but this user will not be visible until they \"Add\" you.  You can use the \"Nudge\" button to send a message immediately.";
        public const string SwipeRightAdd_IMAGE = "onew54.png";

        public const string MatchesUI_TITLE = "Matches";
        public const string MatchesUI_MESSAGE = "This is where you will find a complete list of all your matches.  You can click on a match photo or name to go to their \"User Profile\". To remove a user, click on their profile and either \"Skip\" or \"Block\" them."; 
        public const string MatchesUI_IMAGE = "address17.png";

        public const string MatchesGeoEnable_TITLE = "Geo Enable";
        public const string MatchesGeoEnable_MESSAGE = "This feature allows your friends to find your last location while using Friendit.  Once you have turned on \"Geo Enable\" your friends can see your location from the \"Geo Enabled Friends\" on the \"Settings Page\".";
        public const string MatchesGeoEnable_IMAGE = "international3.png";

        /// <summary>
        /// Describes Chat as red when there are new messages; the colour itself is not set in this
        /// class.
        /// </summary>
        public const string MatchesChat_TITLE = "Chat";
        public const string MatchesChat_MESSAGE = "This feature allows you to chat with matches and people that have nudged you.  If \"Chat\" is red you have new messages and if \"Chat\" is white, you have no new messages but can still send messages.";
        public const string MatchesChat_IMAGE = "speechw58.png";

        public const string CategoriesUI_TITLE = "My Categories";
        public const string CategoriesUI_MESSAGE = "These are your categories that people will use to search for you.  Only use the categories that you wish to be found with. You can clear out \"My Categories\" with the \"Trash\" icon anytime you want to start fresh.";
        public const string CategoriesUI_IMAGE = "squares36.png";

        public const string SearchCategoriesUI_TITLE = "Search For Categories";
        public const string SearchCategoriesUI_MESSAGE = "These are the categories that you will use to search for other people.  Only use the categories that you wish find other people with. You can clear out \"Search For Categories\" with the \"Trash\" icon anytime you want to start a new search.";
        public const string SearchCategoriesUI_IMAGE = "magnifyingglass29.png";

        public const string SettingsUI_TITLE = "Settings";
        public const string SettingsUI_MESSAGE = "Settings is where you can edit and view your profile and update your categories as well as some other features.";
        public const string SettingsUI_IMAGE = "cog1.png";

        /// <summary>
        /// Titled Log Out but keyed by the Power prefix, and no Power flag exists among the
        /// properties below.
        /// </summary>
        public const string Power_TITLE = "Log Out";
        public const string Power_MESSAGE = "This will log you out completely.  If you are just shutting down, close the app like you would any other app, from the OS.  Friendit is very power friendly, you can leave it open all the time if you like.";
        public const string Power_IMAGE = "powerw43.png";

        public const string DevicePhotosUI_TITLE = "Device Photos";
        public const string DevicePhotosUI_MESSAGE = "Device photos is where you can change out a photo from your device.";
        public const string DevicePhotosUI_IMAGE = "smartphonew11.png";

        /// <summary>
        /// Device and Facebook photo prompts are the last pair; their flags DevicePhotosUI and
        /// FacebookPhotosUI end the property list.
        /// </summary>
        public const string FacebookPhotosUI_TITLE = "Facebook Photos";
        public const string FacebookPhotosUI_MESSAGE = "Facebook photos is where you can change out a photo from your Facebook.";
        public const string FacebookPhotosUI_IMAGE = "switchw19.png";

        /// <summary>
        /// All flags and state start false on a new Tutorial. FirstTime shares its prefix with the
        /// FirstTime_ prompt; FirstFacebookLogin has no prompt text.
        /// </summary>
        public bool FirstTime { get; set; }
        public bool FirstFacebookLogin { get; set; }

        /// <summary>
        /// Login state: both strings start null and LoggedInType starts at None, so a new Tutorial
        /// reads as logged out with no stored login.
        /// </summary>
        public string WebEmail { get; set; }
        public string Password { get; set; }
        public bool LoggedIn { get; set; }
        public LogInType LoggedInType { get; set; }

        /// <summary>
        /// One flag per help prompt, named after the prompt's constant prefix; what true means for
        /// a prompt is decided by whatever code sets it, since nothing here reads or writes them.
        /// </summary>
        public bool DoHelpFeatures { get; set; }
        /// <summary>
        /// Goes with the Facebook_TITLE and Facebook_MESSAGE constants despite the different name.
        /// </summary>
        public bool FacebookUI { get; set; }
        public bool ProspectUI { get; set; }
        public bool MatchesProfileUI { get; set; }
        public bool MyProfileUI { get; set; }
        public bool Reverse { get; set; }
        public bool Skip { get; set; }
        public bool Block { get; set; }
        public bool Add { get; set; }
        public bool Nudge { get; set; }
        public bool Report { get; set; }
        public bool SwipeLeftBlock { get; set; }
        public bool SwipeRightAdd { get; set; }
        public bool MatchesUI { get; set; }
        public bool MatchesGeoEnable { get; set; }
        public bool MatchesChat { get; set; }
        public bool CategoriesUI { get; set; }
        public bool SearchCategoriesUI { get; set; }
        public bool SettingsUI { get; set; }
        public bool DevicePhotosUI { get; set; }
        public bool FacebookPhotosUI { get; set; }

        /// <summary>
        /// Sets nothing, leaving every bool false, every string null and LoggedInType at None (0).
        /// </summary>
        public Tutorial() { }
    }
}
