/*
 * Gives the partial LabelSymbol class a private field for its image.
 */
namespace DalnoLin
{
	namespace Data
	{
        public partial class LabelSymbol : Symbol
		{
            private System.Drawing.Image _image;
		}
	}
}
