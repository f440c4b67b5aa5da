/*
 * Plain string-only data classes for a hand history popup: Community bundles a name, date, colour,
 * image names, five card image sources and a visibility flag with sequences of Person and User
 * rows. User repeats Person's fields and adds its own five card image sources, so every value,
 * including amounts, arrives already formatted as text.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class HandHistoryBoxNew : PopupPage
    {
    }

        /// <summary>
        /// Sits at namespace level, outside HandHistoryBoxNew's braces, and has no access modifier,
        /// so it is internal to the assembly.
        /// </summary>
        class Community
        {

            public string CommunityName { get; set; }
            public string CreatedDate { get; set; }
            public string TextColorlabel { get; set; }
            public string ImageName { get; set; }
            public string Value { get; set; }
            public string ImagecardSource { get; set; }
            public string ImagecardSource1 { get; set; }
            public string ImagecardSource2 { get; set; }
            public string ImagecardSource3 { get; set; }
            public string ImagecardSource4 { get; set; }
            /// <summary>
            /// Kept as a string rather than a bool, so its value needs converting wherever
            /// visibility is decided.
            /// </summary>
            public string VisibableCard { get; set; }
            /// <summary>
            /// Persons and Users have no initializer and stay null until assigned.
            /// </summary>
            public IEnumerable<Person> Persons { get; set; }
            public IEnumerable<User> Users { get; set; }


        }


        public class Person
        {
            public string Name { get; set; }
            public string PlayerName { get; set; }
            public string operstion { get; set; }
            public string batAmount { get; set; }
            public string TotalAmount { get; set; }
            public string TextColor { get; set; }

        }

        public class User
        {
            public string Name { get; set; }
            public string PlayerName { get; set; }
            public string operstion { get; set; }
            public string batAmount { get; set; }
            public string ImagecardSource { get; set; }
            public string ImagecardSource1 { get; set; }
            public string ImagecardSource2 { get; set; }
            public string ImagecardSource3 { get; set; }
            public string ImagecardSource4 { get; set; }
            public string TotalAmount { get; set; }
            public string TextColor { get; set; }
            /// <summary>
            /// User's only member beyond Person's fields and the five card sources.
            /// </summary>
            public string ImagecardSourceUser { get; set; }

        }
}
