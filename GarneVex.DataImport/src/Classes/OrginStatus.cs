/*
 * Defines a three-state status enum whose default value, None, is zero.
 */
namespace GarneVex.DataImport.Classes
{
   public enum OrginStatus
   {
       None,
       Error,
       Has,
   }

}
