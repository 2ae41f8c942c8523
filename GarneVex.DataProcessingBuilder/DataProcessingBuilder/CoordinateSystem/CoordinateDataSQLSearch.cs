/*
 * Coordinate record search criteria; each Search attribute holds an SQL condition with {0} for the
 * value.
 */
using GarneVex.CommonTools.DataBase;

namespace GarneVex.DataProcessingBuilder.CoordinateSystem
{
	public class CoordinateDataSQLSearch : BaseSearch
	{
		[Search(" and id='{0}' ", "")]
		public string Id { get; set; }
		[Search(" and desc like '%{0}%' ", "")]
		public string Desc { get; set; }
	}
}
