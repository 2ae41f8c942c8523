/*
 * Represents one stored coordinate system record: projection, ellipsoid, datum and unit values,
 * plus an optional four- or seven-parameter datum transformation kept in both text and parsed
 * form. Setting param_value or param_inverse_value parses the comma list into Param4/Param7 or
 * their inverse counterparts. Those setters write the object's text back to the backing fields and
 * switch the transformation on, so the text and object forms stay in step.
 * update(EllipsoidTransParam) and getEllipsoidTransParam move the transformation to and from an
 * EllipsoidTransParam, and ToCoordinateInfo builds a Proj4-based CoordinateInfo. Copy, clone,
 * text-summary and keyword-match helpers complete the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarneVex.CommonTools.DataBase;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.DataProcessingBuilder.CoordinateSystem
{
	public class CoordinateSQLData : BaseEntity
	{
		/// <summary>
		/// The id is the current tick count as text. Sleeping one millisecond first spaces out the
		/// ticks, so records built back to back, as in Clone(true), are less likely to get the same
		/// key.
		/// </summary>
		public CoordinateSQLData()
		{
			Thread.Sleep(1);
			id = DateTime.Now.Ticks.ToString();
		}
		/// <summary>
		/// Primary key; the constructor fills it with a tick-count string, so a newly built record
		/// has one before it is saved.
		/// </summary>
		[Key]
		[ColumnPro("VARCHAR(36) PRIMARY KEY")]
		public string id { get; set; }
		/// <summary>
		/// Defaults to 1; CopyTo keeps the target's value rather than copying this one.
		/// </summary>
		[ColumnPro("INTEGER")]
		public long type { get; set; } = 1;
		/// <summary>
		/// 名称
		/// </summary>
		[ColumnPro("TEXT")]
		public string en_name { get; set; }
		/// <summary>
		/// 中文名称
		/// </summary>
		[ColumnPro("TEXT")]
		public string cn_name { get; set; }
		/// <summary>
		/// SRID
		/// </summary>
		[ColumnPro("INTEGER")]
		public long srid { get; set; }
		/// <summary>
		/// EPSG
		/// </summary>
		[ColumnPro("INTEGER")]
		public long epsg { get; set; }
		/// <summary>
		/// WKID
		/// </summary>
		[ColumnPro("INTEGER")]
		public long wkid { get; set; }
		/// <summary>
		/// 投影名称
		/// </summary>
		[ColumnPro("TEXT")]
		public string projection { get; set; }
		/// <summary>
		/// 投影类型
		/// </summary>
		[ColumnPro("TEXT")]
		public string projection_real { get; set; }
		/// <summary>
		/// 投影类型Proj4
		/// </summary>
		[ColumnPro("TEXT")]
		public string projection_proj4 { get; set; }
		/// <summary>
		/// 椭球体名称
		/// </summary>
		[ColumnPro("TEXT")]
		public string ellipsoid { get; set; }
		/// <summary>
		///  Proj4 椭球体名称
		/// </summary>
		[ColumnPro("TEXT")]
		public string ellipsoid_proj4 { get; set; }
		/// <summary>
		/// 椭球体长半轴
		/// </summary>
		[ColumnPro("REAL")]
		public double ellipsoid_a { get; set; }
		/// <summary>
		/// 短半轴
		/// </summary>
		[ColumnPro("REAL")]
		public double ellipsoid_b { get; set; }
		/// <summary>
		/// 扁率
		/// </summary>
		[ColumnPro("REAL")]
		public double ellipsoid_alpha { get; set; }
		[ColumnPro("TEXT")]
		public string datum { get; set; }
		/// <summary>
		/// 坐标系名称
		/// </summary>
		[ColumnPro("TEXT")]
		public string datum_cn_name { get; set; }
		[ColumnPro("TEXT")]
		public string zone { get; set; }
		/// <summary>
		/// 中央子午线
		/// </summary>
		[ColumnPro("REAL")]
		public double meridian { get; set; }
		/// <summary>
		/// 东偏（x偏移）
		/// </summary>
		[ColumnPro("REAL")]
		public double false_east { get; set; }
		/// <summary>
		/// 北偏（y偏移）
		/// </summary>
		[ColumnPro("REAL")]
		public double false_north { get; set; }
		/// <summary>
		/// 纬度
		/// </summary>
		[ColumnPro("REAL")]
		public double latitude { get; set; } = 0;
		/// <summary>
		/// Defaults to 1, the neutral scale; ToCoordinateInfo passes it on as Proj4Entity.Factor.
		/// </summary>
		[ColumnPro("REAL")]
		public double scale_factor { get; set; } = 1;
		[ColumnPro("TEXT")]
		public string unit { get; set; }
		[ColumnPro("REAL")]
		public double unit_value { get; set; } = 1;
		[ColumnPro("TEXT")]
		public string datum_vertical { get; set; }
		/// <summary>
		/// 投影高度（大地高程）
		/// </summary>
		[ColumnPro("REAL")] 
		public double datum_vertical_altitude { get; set; }
		/// <summary>
		/// 转换参数类型
		/// </summary>
		[ColumnPro("TEXT")]
		public EllipsoidTransParamType param_type { get; set; }

		/// <summary>
		/// Backing text of the forward transformation. The Param4/Param7 setters write here
		/// directly, bypassing param_value, so the parse in update is not re-entered.
		/// </summary>
		private string _param;

		[ColumnPro("TEXT")] 
		public string param_value
		{
			// The value is stored first and then parsed. A 4- or 7-part list is replaced at once
			// by the parsed object's ToString form, and param_enabled becomes 1 with a matching
			// param_type. Null, or any other part count, keeps the text as given and leaves the
			// parsed objects untouched.
			set
			{
				_param = value;
				update(value);
			}
			get
			{
				return _param;
			}
		}
		/// <summary>
		/// ToString and the summary helpers print transformation details only when this is 1; the
		/// Param setters force it to 1.
		/// </summary>
		[ColumnPro("INTEGER")]
		/// <summary>
		/// 是否启用转换参数STR（0:未启用，1：启用）
		/// </summary>
		public long param_enabled { get; set; } = 0;

		/// <summary>
		/// Backing text of the reverse transformation, written directly by
		/// InverseParam4/InverseParam7.
		/// </summary>
		private string _paramInverse;
		/// <summary>
		/// 反向的转换参数
		/// </summary>
		[ColumnPro("TEXT")]
		public string param_inverse_value
		{
			// Parses the same way as param_value but into the inverse objects. It also sets the
			// shared param_type, so whichever string was parsed last, forward or inverse, decides
			// the type.
			set
			{
				_paramInverse = value;
				update(value, true);
			}
			get { return _paramInverse; }
		}
		[ColumnPro("TEXT")]
		public string wkt { get; set; }
		[ColumnPro("TEXT")]
		public string proj4 { get; set; }
		[ColumnPro("TEXT")]
		public string desc { get; set; }
		[ColumnPro("INTEGER")]
		public long favorite { get; set; } = 0;

		/// <summary>
		/// 更新转换参数
		/// </summary>
		/// <param name="transParam"></param>
		public void update(EllipsoidTransParam transParam)
		{
			// A null argument leaves every field unchanged.
			if (transParam == null)
				return;
			// The two text setters run first because their parsing forces param_type and
			// param_enabled. Assigning Type and Enabled afterwards lets transParam's own values
			// win; for example, Enabled 0 stays 0 even when a 7-part Param was parsed.
			this.param_value = transParam.Param;
			param_inverse_value = transParam.InversParam;
			param_type = transParam.Type;
			param_enabled = transParam.Enabled;
		}

		/// <summary>
		/// Builds a new EllipsoidTransParam from the stored text fields, not from the parsed
		/// objects; param_enabled is narrowed from long to int.
		/// </summary>
		public EllipsoidTransParam getEllipsoidTransParam()
		{
			EllipsoidTransParam transParam = new EllipsoidTransParam();
			transParam.Type = param_type;
			transParam.Param = param_value;
			transParam.InversParam = param_inverse_value;
			transParam.Enabled =(int) param_enabled;
			return transParam; 
		}

		//四参数
		private CLS_Four_Para _param4 = new CLS_Four_Para();
		/// <summary>
		/// Like _param4 and the seven-parameter fields, this starts as a default instance, so its
		/// getter returns a non-null object until null is assigned.
		/// </summary>
		private CLS_Four_Para _inverseParam4 = new CLS_Four_Para();
		//七参数
		private CLS_Seven_Para _param7 = new CLS_Seven_Para();

		private CLS_Seven_Para _inverseParam7 = new CLS_Seven_Para();

		/// <summary>
		/// 转换参数不为空，则更新四参数或七参数
		/// </summary>
		/// <param name="paramValue">40,40,40,40</param>
		private void update(string paramValue, bool isInverse = false)
		{
			// The list is split on commas, and only exactly 4 parts (four-parameter) or 7 parts
			// (seven-parameter) are parsed. For example, "40,40,40,40" becomes a CLS_Four_Para,
			// while "1,2,3" changes nothing.
			if (paramValue != null)
			{
				string[] param4 = paramValue.Split(',');
				if (param4.Length == 4)
				{
					if (!isInverse)
						this.Param4 = new CLS_Four_Para(paramValue);
					else
						this.InverseParam4 = new CLS_Four_Para(paramValue);
				}
				if (param4.Length == 7)
				{
					if (!isInverse)
						this.Param7 = new CLS_Seven_Para(paramValue);
					else
						this.InverseParam7 = new CLS_Seven_Para(paramValue);
				}
			}
		}
		/// <summary>
		/// 四参数
		/// </summary>
		public CLS_Four_Para Param4 
		{
			// Assigning null clears the parsed object but leaves _param, param_enabled and
			// param_type as they were. A non-null value rewrites the forward text and marks a
			// four-parameter transformation as enabled.
			set {
				_param4 = value;
				if (_param4 != null)
				{
					_param = _param4.ToString();
					param_enabled = 1; 
					param_type = EllipsoidTransParamType.FourParam; 
				}
			}
			get { return _param4; }
		}
		/// <summary>
		/// 四参数-反向
		/// </summary>
		public CLS_Four_Para InverseParam4
		{
			// Mirrors Param4 for the inverse text, and also sets the shared param_type.
			set
			{
				_inverseParam4 = value;
				if (_inverseParam4 != null)
				{
					_paramInverse = _inverseParam4.ToString();
					param_enabled = 1;
					param_type = EllipsoidTransParamType.FourParam;
				}
			}
			get { return _inverseParam4; }
		}

		public CLS_Seven_Para Param7
		{
			// Seven-parameter counterpart of Param4: a non-null value rewrites _param and sets the
			// type to SevenParam.
			set
			{
				_param7 = value;
				if (_param7 != null)
				{
					_param = _param7.ToString();
					param_enabled = 1;
					param_type = EllipsoidTransParamType.SevenParam;
				}
			}
			get { return _param7; }
		}

		public CLS_Seven_Para InverseParam7
		{
			// Seven-parameter counterpart of InverseParam4, writing _paramInverse and setting
			// SevenParam.
			set
			{
				_inverseParam7 = value;
				if (_inverseParam7 != null)
				{
					_paramInverse = _inverseParam7.ToString();
					param_enabled = 1;
					param_type = EllipsoidTransParamType.SevenParam;
				}
			}
			get { return _inverseParam7; }
		}

		/// <summary>
		/// Because entityTarget is passed by ref, the caller's variable is replaced by a new copy
		/// of this record that carries the target's original id and type. The object it referred to
		/// before is not modified, so other references to it see no change. A null target is left
		/// alone.
		/// </summary>
		public void CopyTo(ref CoordinateSQLData entityTarget)
		{
			if (entityTarget == null)
				return;
			CoordinateSQLData entity = LSEntityHelper.Copy<CoordinateSQLData>(this);
			var id = entityTarget.id;
			var type = entityTarget.type;
			entityTarget = entity;
			entityTarget.id = id;
			entityTarget.type = type;


		}


		/// <summary>
		/// With newid true, a throwaway record is built only to get a fresh tick-based id, which
		/// costs its one-millisecond sleep; otherwise the clone shares this id.
		/// </summary>
		public CoordinateSQLData Clone(bool newid=false)
		{
			CoordinateSQLData entityTarget = LSEntityHelper.Copy<CoordinateSQLData>(this);
			if (newid) entityTarget.id = new CoordinateSQLData().id;
			return entityTarget;
		}

		/// <summary>
		/// 复制坐标系所有属性
		/// </summary>
		public void CopyCoordinateInfo(CoordinateSQLData entity)
		{
			// Copies only the geometric description; this record's id, type, transformation
			// fields, desc and favorite are kept. entity must not be null.
			cn_name = entity.cn_name;
			en_name = entity.en_name;
			epsg = entity.epsg;
			srid = entity.srid;
			wkid = entity.wkid;
			projection = entity.projection;
			projection_real = entity.projection_real;
			projection_proj4 = entity.projection_proj4;
			ellipsoid = entity.ellipsoid;
			ellipsoid_a = entity.ellipsoid_a;
			ellipsoid_b = entity.ellipsoid_b;
			ellipsoid_alpha = entity.ellipsoid_alpha;
			ellipsoid_proj4 = entity.ellipsoid_proj4;
			datum = entity.datum;
			datum_cn_name = entity.datum_cn_name;
			datum_vertical = entity.datum_vertical;
			datum_vertical_altitude = entity.datum_vertical_altitude;
			zone = entity.zone;
			meridian = entity.meridian;
			false_east = entity.false_east;
			false_north = entity.false_north;
			latitude = entity.latitude;
			scale_factor = entity.scale_factor;
			unit = entity.unit;
			unit_value = entity.unit_value;
			wkt = entity.wkt;
			proj4 = entity.proj4;
		}

		public CoordinateInfo ToCoordinateInfo()
		{
			// Maps the Proj4 names and projection numbers into a Proj4Entity, wraps it in a
			// Project whose SubBand is en_name, and attaches the transformation from
			// getEllipsoidTransParam.
			Proj4Entity proj4Entity = new Proj4Entity();
			proj4Entity.Projection = projection_proj4;
			proj4Entity.Ellipsoid = ellipsoid_proj4;
			proj4Entity.Ellipsoid_a = ellipsoid_a;
			proj4Entity.Ellipsoid_b = ellipsoid_b;

			//投影椭球抬升
			if (datum_vertical_altitude != 0)
			{
				// A nonzero vertical altitude raises the ellipsoid: the semi-major axis grows by
				// that height (for example 6378137 + 50 = 6378187) and the height is recorded. The
				// minor axis is cleared, so the unchanged b is not passed alongside the enlarged
				// a.
				proj4Entity.Ellipsoid_a = ellipsoid_a + datum_vertical_altitude;
				proj4Entity.ProjectionHeight = datum_vertical_altitude;
				proj4Entity.Ellipsoid_b = null;
			}

			proj4Entity.Zone = zone;
			proj4Entity.Units = unit;
			proj4Entity.Latitude = latitude;
			proj4Entity.Meridian = meridian;
			proj4Entity.Factor = scale_factor;
			proj4Entity.Easting = false_east;
			proj4Entity.Northing = false_north;
			Project project = new Project();
			project.Proj4 = proj4Entity;
			project.SubBand = en_name;
			CoordinateInfo coordinateInfo = new CoordinateInfo();
			coordinateInfo.Project = project;
			coordinateInfo.EllipsoidTransParam = getEllipsoidTransParam();

			return coordinateInfo;
		}

		public override string ToString()
		{
			// Multi-line summary: projection values, then the parsed transformation only when it
			// is enabled and of four- or seven-parameter type, then a blank separator and the
			// geographic part, whose angular unit and prime meridian lines are fixed text. Numbers
			// use the current culture's default formatting.
			List<string> strings = new List<string>();
			strings.Add("投影类型：" + projection_real);
			strings.Add("假东：" + false_east.ToString());
			strings.Add("假北：" + false_north.ToString());
			strings.Add("中央子午线：" + meridian.ToString());
			if (param_enabled == 1 && param_type == EllipsoidTransParamType.FourParam)
			{
				strings.Add("四参数：");
				strings.Add("\t X平移：" + Param4.deltaX.ToString());
				strings.Add("\t Y平移：" + Param4.deltaY.ToString());
				strings.Add("\t 旋转：" + Param4.rotate.ToString());
				strings.Add("\t 缩放：" + Param4.scale.ToString());
			}
			else if (param_enabled == 1 && param_type == EllipsoidTransParamType.SevenParam)
			{
				strings.Add("七参数：");
				strings.Add("\t XYZ平移：" + Param7.delta.X.ToString() + "," + Param7.delta.Y.ToString() + "," + Param7.delta.Z.ToString());
				strings.Add("\t XYZ旋转：" + Param7.rotate.X.ToString() + "," + Param7.rotate.Y.ToString() + "," + Param7.rotate.Z.ToString()); 
				strings.Add("\t 缩放：" + Param7.scale.ToString());
			}
			strings.Add("");
			strings.Add("地理坐标系：" + en_name);
			strings.Add("角度单位：Degree(0.0174532925199433)");
			strings.Add("本初子午线：Greenwich(0.0)");
			strings.Add("椭球："+ ellipsoid);
			strings.Add("椭球参数：");
			strings.Add("\t 长半轴："+ ellipsoid_a.ToString());
			strings.Add("\t 短半轴：" + ellipsoid_b.ToString());
			strings.Add("\t 扁率：" + ellipsoid_alpha.ToString());
			return string.Join("\r\n",strings);
		}

		public string ToSimpleString()
		{
			// Same lines as the first half of ToString, without the blank separator and the
			// geographic part.
			List<string> strings = new List<string>();
			strings.Add("投影类型：" + projection_real);
			strings.Add("假东：" + false_east.ToString());
			strings.Add("假北：" + false_north.ToString());
			strings.Add("中央子午线：" + meridian.ToString());
			if (param_enabled == 1 && param_type == EllipsoidTransParamType.FourParam)
			{
				strings.Add("四参数：");
				strings.Add("\t X平移：" + Param4.deltaX.ToString());
				strings.Add("\t Y平移：" + Param4.deltaY.ToString());
				strings.Add("\t 旋转：" + Param4.rotate.ToString());
				strings.Add("\t 缩放：" + Param4.scale.ToString());
			}
			else if (param_enabled == 1 && param_type == EllipsoidTransParamType.SevenParam)
			{
				strings.Add("七参数：");
				strings.Add("\t XYZ平移：" + Param7.delta.X.ToString() + "," + Param7.delta.Y.ToString() + "," + Param7.delta.Z.ToString());
				strings.Add("\t XYZ旋转：" + Param7.rotate.X.ToString() + "," + Param7.rotate.Y.ToString() + "," + Param7.rotate.Z.ToString());
				strings.Add("\t 缩放：" + Param7.scale.ToString());
			}
			return string.Join("\r\n", strings);
		}

		public string ToSimpleLineString()
		{
			// Ends each value with a full-width semicolon but still joins items with CRLF; the
			// transformation header lines have no semicolon.
			List<string> strings = new List<string>();
			strings.Add("投影类型：" + projection_real+"；");
			strings.Add($"假东：{false_east}；");
			strings.Add($"假北：{false_north}；");
			strings.Add($"中央子午线：{meridian}；");
			if (param_enabled == 1 && param_type == EllipsoidTransParamType.FourParam)
			{
				strings.Add("四参数："); 
				strings.Add($"\t X平移：{Param4.deltaX}；");
				strings.Add($"\t Y平移：{Param4.deltaY}；");
				strings.Add($"\t 旋转：{Param4.rotate}；");
				strings.Add($"\t 缩放：{Param4.scale}；");
			}
			else if (param_enabled == 1 && param_type == EllipsoidTransParamType.SevenParam)
			{
				strings.Add("七参数：");
				strings.Add($"\t XYZ平移：{Param7.delta.X}，{Param7.delta.Y}，{Param7.delta.Z}；");
				strings.Add($"\t XYZ旋转：{Param7.rotate.X}，{Param7.rotate.Y}，{Param7.rotate.Z}；");
				strings.Add($"\t 缩放：{Param7.scale}；");
			}
			return string.Join("\r\n", strings);
		}

		/// <summary>
		/// Keyword filter: each space-separated token must occur as a case-sensitive substring in
		/// at least one listed text field, or in the default string of one of the numeric fields.
		/// For example, "Gauss 117" matches a record whose projection contains "Gauss" and whose
		/// meridian prints as 117. A null or whitespace key matches every record.
		/// </summary>
		public bool Contains(string keyStr)
		{
			CoordinateSQLData data = this;
			if (string.IsNullOrWhiteSpace(keyStr))
				return true;
			if (string.IsNullOrWhiteSpace(keyStr))
				return true;
			var values = keyStr.Split(' ');
			var hasvalue = true;
			for (int i = 0; i < values.Length; i++)
			{
				var value = values[i];

				// Fields are tried in turn and the first hit accepts the token.
				if (data.en_name == null || !data.en_name.Contains(value))
				{
					if (data.cn_name == null || !data.cn_name.Contains(value))
					{
						if (!data.epsg.ToString().Contains(value))
						{
							if (data.datum == null || !data.datum.Contains(value))
							{
								if (data.datum_cn_name == null || !data.datum_cn_name.Contains(value))
								{
									if (data.projection == null || !data.projection.Contains(value))
									{
										if (data.projection_real == null || !data.projection_real.Contains(value))
										{
											if (data.ellipsoid == null || !data.ellipsoid.Contains(value))
											{
												if (data.ellipsoid_proj4 == null || !data.ellipsoid_proj4.Contains(value))
												{
													if (!data.ellipsoid_a.ToString().Contains(value))
													{
														if (!data.ellipsoid_b.ToString().Contains(value))
														{
															if (!data.meridian.ToString().Contains(value))
															{
																if (!data.false_east.ToString().Contains(value))
																{
																	if (!data.false_north.ToString().Contains(value))
																	{
																		if (data.desc == null || !data.desc.Contains(value))
																		{
																			// Only when every field misses is the record
																			// rejected; the remaining tokens are not checked.
																			hasvalue = false;
																			break;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return hasvalue;
		}

	}
}
