/*
 * Holds a club ID, a union ID and a union name, each stored in a private field and written only
 * through the base class's SetProperty helper.
 */
using Garmerel.Models;
using Garmerel.ViewModels.Union;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Union
{
    public class QuiUnionVM : ChangePropertyClass
    {
        /// <summary>
        /// Both IDs read as zero and the name as null until a setter assigns them.
        /// </summary>
        private int _ClubID,_UnionId;
        private string _UnionName;

        public int ClubID
        {
            get => _ClubID;
            set => SetProperty(ref _ClubID, value);
        }

        public int UnionId
        {
            get => _UnionId;
            set => SetProperty(ref _UnionId, value);
        }

        public string UnionName
        {
            get => _UnionName;
            set => SetProperty(ref _UnionName, value);
        }
    }
}
