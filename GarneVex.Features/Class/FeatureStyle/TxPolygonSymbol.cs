/*
 * Edits one polygon symbol. Each style property records its value, writes it at once into the
 * wrapped symbol when there is one, and registers under its own name a callback that writes the
 * same value into a symbol passed later. Material properties go through a TxPolygonMaterial
 * wrapper, which may switch the material type (colour, dynamic or image) before one field is set
 * and CurrentMaterial is stored back. InitData fills the fields from an existing symbol without
 * applying or registering anything, SetValueNull empties them, and an owned outline editor is
 * driven by the same lifecycle calls.
 */
using System;
using System.Drawing;
using DalnoLin.Data;

namespace GarneVex.Features.Class.FeatureStyle
{
    public class TxPolygonSymbol : BaseSymbolStyle
    {
        /// <summary>
        /// Live target of the setters. It may be null, and then values are only recorded and
        /// registered.
        /// </summary>
        private PolygonSymbol _ps;

        /// <summary>
        /// These nullable fields hold no value until InitData or a setter fills them, and
        /// SetValueNull returns them to null.
        /// </summary>
        private bool? _fill;

        /// <summary>
        /// Neither InitData nor SetValueNull touches this field, so it keeps whatever the setter
        /// last stored.
        /// </summary>
        private bool? usingMaterial;

        private Material _material;

        private Color? _materialColor;

        private bool? _materialMoving;

        private float? _materialMovingRate;

        private double? _materialmovingX;

        private double? _materialmovingY;

        private double? _materialMoveAngle;

        private Image _materialImgData;

        private ImageTileSizeUnit? _materialTextureType;

        private float? _materialTextureSizeW;

        private float? _materialTextureSizeH;

        /// <summary>
        /// ps may be null, and then the outline editor is also built over a null outline.
        /// </summary>
        public TxPolygonSymbol(PolygonSymbol ps) : base(ps)
        {
            _ps = ps;
            OutLineSymbol = new TxLineSymbol(_ps?.OutLineSymbol);
        }

        public bool? Fill
        {
            get => _fill;
            set
            {
                _fill = value;
                if (_ps != null)
                    _ps.Fill = _fill.Value;
                // The callback reads the property when it runs instead of capturing the value, so
                // it writes whatever Fill holds at that moment.
                AddSymbolProty("Fill", f =>
                {
                    var ps = f as PolygonSymbol;
                    ps.Fill = this.Fill.Value;
                });
            }
        }

        public bool? UsingMaterial
        {
            get => usingMaterial;
            set
            {
                usingMaterial = value;
                if (_ps != null)
                    SetColorMaterial(_ps);
                AddSymbolProty("UsingMaterial", f =>
                {
                    SetColorMaterial(f as PolygonSymbol);
                });
            }
        }

        /// <summary>
        /// Runs only for an explicit false. false.Equals on the boxed nullable is false for both
        /// true and null, so those two leave the material as it is.
        /// </summary>
        private void SetColorMaterial(PolygonSymbol ls)
        {
            // UsingMaterial 是不是false if(UsingMaterial==false) 要是fal 就通过颜色生成
            if (false.Equals(UsingMaterial))
            {
                var psm = new TxPolygonMaterial(ls.Material);
                psm.MaterialType = Polygon.PolygonMaterialType.Colormaterial;
                ls.Material = psm.CurrentMaterial;
            }
        }

        public Material Material
        {
            get => _material;
            set
            {
                _material = value;
                if (_ps != null)
                    _ps.Material = _material;
                // The immediate assignment above hands the same Material instance to _ps. The
                // deferred path goes through ApplyMaterial, which assigns a clone with the other
                // material fields laid over it.
                AddSymbolProty("Material", ApplyMaterial);
            }
        }

        public Color? MaterialColor
        {
            get => _materialColor;
            set
            {
                _materialColor = value;
                if (_ps != null)
                {
                    SetMaterialColor(_ps);
                }

                AddSymbolProty("MaterialColor", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialColor(ls);
                });
            }
        }

        /// <summary>
        /// The colour is set first. If the wrapper still reports no CurrentMaterial, the type is
        /// set to the colour material before the result is stored back.
        /// </summary>
        private void SetMaterialColor(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            psm.FillColor = MaterialColor.Value;
            if (psm.CurrentMaterial == null)
            {
                psm.MaterialType = Polygon.PolygonMaterialType.Colormaterial;
            }

            ls.Material = psm.CurrentMaterial;
        }

        public bool? MaterialMoving
        {
            get => _materialMoving;
            set
            {
                _materialMoving = value;
                if (_ps != null)
                {
                    SetMaterialMoving(_ps);
                }

                AddSymbolProty("MaterialMoving", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialMoving(ls);
                });
            }
        }

        /// <summary>
        /// Always forces the dynamic type, whatever the material was, and then sets the moving
        /// flag. The flag is read with .Value, so MaterialMoving must hold a value when this runs.
        /// </summary>
        private void SetMaterialMoving(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
            psm.Moving = MaterialMoving.Value;
            ls.Material = psm.CurrentMaterial;
        }

        public float? MaterialMovingRate
        {
            get => _materialMovingRate;
            set
            {
                _materialMovingRate = value;
                if (_ps != null)
                {
                    SetMaterialMovingRate(_ps);
                }

                AddSymbolProty("MaterialMovingRate", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialMovingRate(ls);
                });
            }
        }

        /// <summary>
        /// The rate is applied only when the material is already dynamic or MaterialMoving is
        /// exactly true; in the second case the type is switched to dynamic first. Otherwise the
        /// method returns and the symbol keeps its material. For example, an image material with
        /// MaterialMoving null is left untouched, while the same material with MaterialMoving true
        /// becomes dynamic and takes the rate. The X, Y and angle helpers below follow the same
        /// rule.
        /// </summary>
        private void SetMaterialMovingRate(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            if (psm.MaterialType != Polygon.PolygonMaterialType.DynamicMaterial)
            {
                if (!MaterialMoving.Equals(true))
                {
                    return;
                }

                psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
            }

            psm.MovingRate = (float) MaterialMovingRate.Value;
            ls.Material = psm.CurrentMaterial;
        }

        public double? MaterialMovingX
        {
            get => _materialmovingX;
            set
            {
                _materialmovingX = value;
                if (_ps != null)
                {
                    SetMaterialMovingX(_ps);
                }

                AddSymbolProty("MaterialMovingX", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialMovingX(ls);
                });
            }
        }

        private void SetMaterialMovingX(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            if (psm.MaterialType != Polygon.PolygonMaterialType.DynamicMaterial)
            {
                if (!MaterialMoving.Equals(true))
                {
                    return;
                }

                psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
            }

            // The double value is narrowed to float here. MovingY and MoveAngle are narrowed the
            // same way.
            psm.MovingX = (float) MaterialMovingX.Value;
            ls.Material = psm.CurrentMaterial;
        }

        public double? MaterialMovingY
        {
            get => _materialmovingY;
            set
            {
                _materialmovingY = value;
                if (_ps != null)
                {
                    SetMaterialMovingY(_ps);
                }

                AddSymbolProty("MaterialMovingY", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialMovingY(ls);
                });
            }
        }

        private void SetMaterialMovingY(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            if (psm.MaterialType != Polygon.PolygonMaterialType.DynamicMaterial)
            {
                if (!MaterialMoving.Equals(true))
                {
                    return;
                }

                psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
            }

            psm.MovingY = (float) MaterialMovingY.Value;
            ls.Material = psm.CurrentMaterial;
        }

        public double? MaterialMoveAngle
        {
            get => _materialMoveAngle;
            set
            {
                _materialMoveAngle = value;
                if (_ps != null)
                {
                    SetMaterialMoveAngle(_ps);
                }

                AddSymbolProty("MaterialMoveAngle", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialMoveAngle(ls);
                });
            }
        }

        private void SetMaterialMoveAngle(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            if (psm.MaterialType != Polygon.PolygonMaterialType.DynamicMaterial)
            {
                if (!MaterialMoving.Equals(true))
                {
                    return;
                }

                psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
            }

            psm.MoveAngle = (float) MaterialMoveAngle.Value;
            ls.Material = psm.CurrentMaterial;
        }

        public Image MaterialImgData
        {
            get => _materialImgData;
            set
            {
                _materialImgData = value;
                if (_ps != null)
                {
                    SetMaterialImgData(_ps);
                }

                AddSymbolProty("MaterialImgData", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialImgData(ls);
                });
            }
        }

        /// <summary>
        /// Dynamic and image materials keep their type. Any other type becomes dynamic when
        /// MaterialMoving is exactly true and image otherwise. The texture type and texture size
        /// helpers below make the same choice before setting their field.
        /// </summary>
        private void SetMaterialImgData(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            if (!(psm.MaterialType == Polygon.PolygonMaterialType.DynamicMaterial ||
                  psm.MaterialType == Polygon.PolygonMaterialType.ImageMaterial))
            {
                if (MaterialMoving.Equals(true))
                {
                    psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
                }
                else
                {
                    psm.MaterialType = Polygon.PolygonMaterialType.ImageMaterial;
                }
            }

            psm.ImgData = MaterialImgData;
            ls.Material = psm.CurrentMaterial;
        }

        public ImageTileSizeUnit? MaterialTextureType
        {
            get => _materialTextureType;
            set
            {
                _materialTextureType = value;
                if (_ps != null)
                {
                    SetMaterialTextureType(_ps);
                }

                AddSymbolProty("MaterialTextureType", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialTextureType(ls);
                });
            }
        }

        private void SetMaterialTextureType(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            if (!(psm.MaterialType == Polygon.PolygonMaterialType.DynamicMaterial ||
                  psm.MaterialType == Polygon.PolygonMaterialType.ImageMaterial))
            {
                if (MaterialMoving.Equals(true))
                {
                    psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
                }
                else
                {
                    psm.MaterialType = Polygon.PolygonMaterialType.ImageMaterial;
                }
            }

            psm.TextureType = MaterialTextureType.Value;
            ls.Material = psm.CurrentMaterial;
        }

        public float? MaterialTextureSizeW
        {
            get => _materialTextureSizeW;
            set
            {
                _materialTextureSizeW = value;
                if (_ps != null)
                {
                    SetMaterialTextureSizeW(_ps);
                }

                AddSymbolProty("MaterialTextureSizeW", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialTextureSizeW(ls);
                });
            }
        }

        private void SetMaterialTextureSizeW(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            if (!(psm.MaterialType == Polygon.PolygonMaterialType.DynamicMaterial ||
                  psm.MaterialType == Polygon.PolygonMaterialType.ImageMaterial))
            {
                if (MaterialMoving.Equals(true))
                {
                    psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
                }
                else
                {
                    psm.MaterialType = Polygon.PolygonMaterialType.ImageMaterial;
                }
            }

            // Only the width changes and the height is copied from the current size, so a 4 by 3
            // texture set to width 2 becomes 2 by 3. The height helper mirrors this.
            psm.TextureSize = new SizeF((float) MaterialTextureSizeW.Value, psm.TextureSize.Height);
            ls.Material = psm.CurrentMaterial;
        }

        public float? MaterialTextureSizeH
        {
            get => _materialTextureSizeH;
            set
            {
                _materialTextureSizeH = value;
                if (_ps != null)
                {
                    SetMaterialTextureSizeH(_ps);
                }

                AddSymbolProty("MaterialTextureSizeH", f =>
                {
                    var ls = f as PolygonSymbol;
                    SetMaterialTextureSizeH(ls);
                });
            }
        }

        private void SetMaterialTextureSizeH(PolygonSymbol ls)
        {
            var psm = new TxPolygonMaterial(ls.Material);
            if (!(psm.MaterialType == Polygon.PolygonMaterialType.DynamicMaterial ||
                  psm.MaterialType == Polygon.PolygonMaterialType.ImageMaterial))
            {
                if (MaterialMoving.Equals(true))
                {
                    psm.MaterialType = Polygon.PolygonMaterialType.DynamicMaterial;
                }
                else
                {
                    psm.MaterialType = Polygon.PolygonMaterialType.ImageMaterial;
                }
            }

            psm.TextureSize = new SizeF(psm.TextureSize.Width, (float) MaterialTextureSizeH.Value);
            ls.Material = psm.CurrentMaterial;
        }

        /// <summary>
        /// Lifted comparisons are false when a side is null, so an unset width, height or type
        /// never matches. Width 1, height 1 and Meter give the first label, and Meter with any
        /// other size, such as 2 by 1, gives the second. RepeatTimes gives the third, and anything
        /// else, including null, gives null.
        /// </summary>
        public string TextureTypeName
        {
            get
            {
                if (MaterialTextureSizeW == 1 && MaterialTextureSizeH == 1 && _materialTextureType == ImageTileSizeUnit.Meter)
                {
                    return "拉伸";
                }

                if (_materialTextureType == ImageTileSizeUnit.Meter)
                {
                    return "填充";
                }

                if (_materialTextureType == ImageTileSizeUnit.RepeatTimes)
                {
                    return "平铺";
                }

                return null;
            }
        }

        /// <summary>
        /// The base style is applied first. A missing outline is replaced with a disabled
        /// LineSymbol so the outline editor has a target.
        /// </summary>
        public override void SetSymbolStyle(Symbol sb)
        {
            base.SetSymbolStyle(sb);
            var ps = sb as PolygonSymbol;
            if (ps.OutLineSymbol == null)
            {
                ps.OutLineSymbol = new LineSymbol() {Enabled = false};
            }

            OutLineSymbol?.SetSymbolStyle(ps.OutLineSymbol);
        }

        /// <summary>
        /// Loads the backing fields directly and bypasses the setters, so nothing is written to a
        /// symbol or registered. The material fields are read through a TxPolygonMaterial wrapper
        /// over the symbol's material.
        /// </summary>
        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            var ls = symbol as PolygonSymbol;
            if (ls != null)
            {
                _fill = ls.Fill;
                _material = ls.Material;
                var pm = new TxPolygonMaterial(ls.Material);
                _materialColor = pm.FillColor;
                _materialMoving = pm.Moving;
                _materialMovingRate = pm.MovingRate;
                _materialmovingX = pm.MovingX;
                _materialmovingY = pm.MovingY;
                _materialMoveAngle = pm.MoveAngle;
                _materialImgData = pm.ImgData;
                _materialTextureType = pm.TextureType;
                // The texture size is split into the separate width and height fields that the W
                // and H helpers later recombine with the current size.
                _materialTextureSizeW = pm.TextureSize.Width;
                _materialTextureSizeH = pm.TextureSize.Height;
            }

            // A non-polygon symbol has no outline to load, so the outline editor is left as it is.
            if (ls != null)
                OutLineSymbol.InitData(ls.OutLineSymbol);
        }

        public override void SetValueNull()
        {
            base.SetValueNull();
            _fill = null;
            _material = null;
            _materialColor = null;
            _materialMoving = null;
            _materialMovingRate = null;
            _materialmovingX = null;
            _materialmovingY = null;
            _materialMoveAngle = null;
            _materialImgData = null;
            _materialTextureType = null;
            _materialTextureSizeW = null;
            _materialTextureSizeH = null;
            OutLineSymbol.SetValueNull();
        }

        /// <summary>
        /// Only the base state and the outline editor are cleared. Unlike SetValueNull, this leaves
        /// the backing fields with their values.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            OutLineSymbol.Clear();
        }

        /// <summary>
        /// Owned editor for the polygon's outline. It is created in the constructor and driven by
        /// the lifecycle methods here.
        /// </summary>
        public TxLineSymbol OutLineSymbol { set; get; }

        /// <summary>
        /// Builds the material for a target symbol. The target's current fill colour is read first.
        /// Then this editor's Material is cloned (null stays null), wrapped, and given that colour,
        /// and each editor value that is not null is laid over it. Texture type and texture size
        /// are not among the overrides.
        /// </summary>
        private void ApplyMaterial(Symbol f)
        {
            var ps = f as PolygonSymbol;
            var pm = new TxPolygonMaterial(ps.Material);
            var def = pm.FillColor;
            var md = Material?.Clone();
            var dm = new TxPolygonMaterial(md);
            dm.FillColor = def;
            if (MaterialColor != null)
                dm.FillColor = MaterialColor.Value;
            if (MaterialMoving != null)
                dm.Moving = MaterialMoving.Value;
            if (MaterialMovingRate != null)
                dm.MovingRate = (float) MaterialMovingRate.Value;
            if (MaterialMovingX != null)
                dm.MovingX = (float) MaterialMovingX.Value;
            if (MaterialMovingY != null)
                dm.MovingY = (float) MaterialMovingY.Value;
            if (MaterialMoveAngle != null)
                dm.MoveAngle = (float) MaterialMoveAngle.Value;
            if (MaterialImgData != null)
                dm.ImgData = MaterialImgData;
            // The object assigned to the target is the clone md, not dm.CurrentMaterial.
            ps.Material = md;
        }
    }
}
