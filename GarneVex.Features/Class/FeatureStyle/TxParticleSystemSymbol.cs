/*
 * Holds nullable, editable copies of a particle system symbol's settings and sends each change two
 * ways. It writes the value straight onto the ParticleSystemSymbol given to the constructor, when
 * there is one, and passes AddSymbolProty a named delegate that can later write the same value
 * onto any other symbol. InitData fills the backing fields from an existing symbol without going
 * through the setters, so loading neither writes back nor hands over any delegate; SetValueNull
 * empties the fields again. Emitter sizes are kept apart from the emitter: EmitterSize holds a
 * sphere or circle radius or a cone angle, EmitterSizeW/H/Z hold box dimensions, and
 * SetEmitterParam merges them into a newly assigned emitter.
 */
using System;
using System.Drawing;
using DalnoLin.Data;

namespace GarneVex.Features.Class.FeatureStyle
{
    /// <summary>
    /// Every setter below follows one pattern: store the field, apply it to particle if present,
    /// then hand AddSymbolProty a delegate keyed by the property name. The delegates read the
    /// property when they run, not when they were made, so each one writes the latest value.
    /// </summary>
    public class TxParticleSystemSymbol : BaseSymbolStyle
    {
        /// <summary>
        /// The symbol edited live. It may be null; the setters check for that, while the delegates
        /// only touch the symbol they are handed.
        /// </summary>
        ParticleSystemSymbol particle;
        /// <summary>
        /// The same symbol also goes to the base class, so both layers start from one object.
        /// </summary>
        public TxParticleSystemSymbol(ParticleSystemSymbol pt) : base(pt)
        {
            particle = pt;
        }
        /// <summary>
        /// Emitter shared by the live symbol and every Emitter delegate. SetEmitterParam resizes
        /// this object in place each time it runs. InitData stores the loaded symbol's own emitter
        /// reference here, because ParticleEmitter is a class.
        /// </summary>
        private ParticleEmitter _mitter;

        public ParticleEmitter Emitter
        {
            get { return _mitter; }
            set
            {
                // The caller's emitter object is kept as is and then mutated by SetEmitterParam,
                // so the caller sees the adjusted sizes too.
                _mitter = value;
                if (particle != null)
                {
                    // This runs before the clone so the emitter handed to particle already carries
                    // the sizes taken from particle's current emitter or set explicitly. For
                    // example, replacing a box of (2,3,4) with another box keeps (2,3,4) unless
                    // EmitterSizeW/H/Z are set.
                    SetEmitterParam(particle.Emitter);
                    ParticleSystemSymbol p_temp = new ParticleSystemSymbol();
                    p_temp.Emitter = Emitter;
                    //新建对象赋值，方便使用对象克隆方法，并方便销毁相关资源
                    particle.Emitter = p_temp.Clone().Emitter;
                }
                // The delegate repeats the same steps against whatever symbol it receives, so the
                // shared Emitter is first resized to that symbol's current emitter and then
                // cloned. p is used without a null check, so the argument must be a
                // ParticleSystemSymbol.
                AddSymbolProty("Emitter", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    SetEmitterParam(p.Emitter);
                    ParticleSystemSymbol p_temp = new ParticleSystemSymbol();
                    p_temp.Emitter = Emitter;
                    //新建对象赋值，方便使用对象克隆方法，并方便销毁相关资源
                    p.Emitter = p_temp.Clone().Emitter;

                });
            }
        }
        /// <summary>
        /// Resizes the shared Emitter using the sizes of the emitter passed in (the one being
        /// replaced), with explicitly set EmitterSize* values taking priority over both.
        /// </summary>
        void SetEmitterParam(ParticleEmitter emitter)
        {
            // Each slot stays null unless the old emitter's type provides it; a null slot later
            // leaves the new emitter's own value untouched.
            double? emitter_w = null;
            double? emitter_h = null;
            double? emitter_z = null;
            double? emitter_r = null;
            // With no old emitter, all four slots stay null, so only the explicit EmitterSize*
            // values can change the new emitter.
            if (emitter != null)
            {
                switch (emitter.Type)
                {
                    case EmitterType.BOX:
                        BoxEmitter b_emitter = emitter as BoxEmitter;
                        emitter_w = b_emitter.Dimensions.X;
                        emitter_h = b_emitter.Dimensions.Y;
                        emitter_z = b_emitter.Dimensions.Z;
                        break;
                    case EmitterType.CIRCLE:
                        CircleEmitter c_emitter = emitter as CircleEmitter;
                        emitter_r = c_emitter.Radius;
                        break;
                    case EmitterType.SPHERE:
                        SphereEmitter s_emitter = emitter as SphereEmitter;
                        emitter_r = s_emitter.Radius;
                        break;
                    case EmitterType.CONE:
                        ConeEmitter cone_emitter = emitter as ConeEmitter;
                        // A cone's angle goes into the same slot as a radius, so sizes move
                        // between kinds. For example, an old circle with radius 5 replaced by a
                        // cone, with EmitterSize null, gives the cone Angle 5.
                        emitter_r = cone_emitter.Angle;
                        break;
                }
            }
            // Explicit values win over the old emitter's values. For example, with EmitterSize 8
            // and an old sphere of radius 3, a new sphere gets radius 8; with EmitterSize null it
            // gets 3.
            double? temp_size = EmitterSize ?? emitter_r;
            double? temp_w = EmitterSizeW ?? emitter_w;
            double? temp_h = EmitterSizeH ?? emitter_h;
            double? temp_z = EmitterSizeZ ?? emitter_z;

            // The fallbacks are computed first, but nothing is written without a target emitter.
            if (Emitter == null) return;
            switch (Emitter.Type)
            {
                case EmitterType.BOX:
                    BoxEmitter box = Emitter as BoxEmitter;
                    // Each axis falls back again to the new box's own value. For example, an old
                    // sphere gives no box sizes, so with EmitterSizeW 6 a new box (1,1,1) becomes
                    // (6,1,1).
                    box.Dimensions = new Point3d(temp_w ?? box.Dimensions.X, temp_h ?? box.Dimensions.Y, temp_z ?? box.Dimensions.Z);
                    break;
                case EmitterType.SPHERE:
                    SphereEmitter se = Emitter as SphereEmitter;
                    // A box's sizes never reach this slot, so an old box replaced by a sphere
                    // keeps the sphere's own radius unless EmitterSize is set.
                    if (temp_size!=null) se.Radius =(double)temp_size;
                    break;
                case EmitterType.CIRCLE:
                    CircleEmitter circle = Emitter as CircleEmitter;
                    if (temp_size != null) circle.Radius = (double)temp_size;
                    break;
                case EmitterType.CONE:
                    ConeEmitter cone = Emitter as ConeEmitter;
                    if (temp_size != null) cone.Angle = (double)temp_size;
                    break;
            }
        }
        /// <summary>
        /// Radius for sphere and circle emitters or angle for cone emitters; box emitters ignore
        /// it.
        /// </summary>
        private double? _emitterSize;

        public double? EmitterSize
        {
            get { return _emitterSize; }
            set
            {
                _emitterSize = value;
                // The null-conditional guards both a missing symbol and a symbol without an
                // emitter.
                if (particle?.Emitter != null)
                {
                    SetEmitterSize(particle.Emitter);
                }
                // The delegate skips symbols whose Emitter is null but, like the live path,
                // changes only sphere, circle and cone emitters.
                AddSymbolProty("EmitterSize", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    if (p.Emitter != null)
                        SetEmitterSize(p.Emitter);
                });
            }
        }
        /// <summary>
        /// Writes the current EmitterSize onto the emitter according to its type. A box or any
        /// other type is left alone. EmitterSize must not be null here, because Value on a null
        /// nullable throws InvalidOperationException.
        /// </summary>
        void SetEmitterSize(ParticleEmitter emitter)
        {
            EmitterType eType = emitter.Type;
            switch (eType)
            {
                case EmitterType.SPHERE:
                    SphereEmitter myEmitter = emitter as SphereEmitter;
                    myEmitter.Radius = EmitterSize.Value;
                    break;
                case EmitterType.CIRCLE:
                    CircleEmitter circleEmitter = emitter as CircleEmitter;
                    circleEmitter.Radius = EmitterSize.Value;
                    break;
                case EmitterType.CONE:
                    ConeEmitter coneMitter = emitter as ConeEmitter;
                    coneMitter.Angle = EmitterSize.Value;
                    break;
            }
        }
        /// <summary>
        /// Box width (X); used only when the emitter is a BoxEmitter.
        /// </summary>
        private double? _emitterSizeW;

        public double? EmitterSizeW
        {
            get { return _emitterSizeW; }
            set
            {
                _emitterSizeW = value;
                if (particle?.Emitter != null)
                {
                    SetEmitterSizeW(particle.Emitter);
                }
                AddSymbolProty("EmitterSizeW", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    if (p.Emitter != null)
                        SetEmitterSizeW(p.Emitter);
                });
            }
        }
        /// <summary>
        /// Replaces the box's Dimensions with a new Point3d that keeps the current Y and Z. For
        /// example, (2,3,4) with EmitterSizeW 10 becomes (10,3,4). Other emitter types are ignored.
        /// </summary>
        void SetEmitterSizeW(ParticleEmitter emitter)
        {
            EmitterType eType = emitter.Type;
            if (eType == EmitterType.BOX)
            {
                BoxEmitter boxEmitter = emitter as BoxEmitter;
                double y = boxEmitter.Dimensions.Y;
                double z = boxEmitter.Dimensions.Z;
                boxEmitter.Dimensions = new Point3d(EmitterSizeW.Value, y, z);
            }
        }
        private double? _emitterSizeH;

        public double? EmitterSizeH
        {
            get { return _emitterSizeH; }
            set
            {
                _emitterSizeH = value;
                if (particle?.Emitter != null)
                {
                    SetEmitterSizeH(particle.Emitter);
                }
                AddSymbolProty("EmitterSizeH", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    if (p.Emitter != null)
                        SetEmitterSizeH(p.Emitter);
                });
            }
        }
        /// <summary>
        /// Same as SetEmitterSizeW but for Y. For example, (2,3,4) with EmitterSizeH 7 becomes
        /// (2,7,4).
        /// </summary>
        void SetEmitterSizeH(ParticleEmitter emitter)
        {
            EmitterType eType = emitter.Type;
            if (eType == EmitterType.BOX)
            {
                BoxEmitter boxEmitter = emitter as BoxEmitter;
                double x = boxEmitter.Dimensions.X;
                double z = boxEmitter.Dimensions.Z;
                boxEmitter.Dimensions = new Point3d(x, EmitterSizeH.Value, z);
            }
        }
        private double? _emitterSizeZ;

        public double? EmitterSizeZ
        {
            get { return _emitterSizeZ; }
            set
            {
                _emitterSizeZ = value;
                if (particle?.Emitter != null)
                {
                    SetEmitterSizeZ(particle.Emitter);
                }
                AddSymbolProty("EmitterSizeZ", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    if (p.Emitter != null)
                        SetEmitterSizeZ(p.Emitter);
                });
            }
        }
        /// <summary>
        /// Same pattern for Z. For example, (2,3,4) with EmitterSizeZ 1 becomes (2,3,1).
        /// </summary>
        void SetEmitterSizeZ(ParticleEmitter emitter)
        {
            EmitterType eType = emitter.Type;
            if (eType == EmitterType.BOX)
            {
                BoxEmitter boxEmitter = emitter as BoxEmitter;
                double x = boxEmitter.Dimensions.X;
                double y = boxEmitter.Dimensions.Y;
                boxEmitter.Dimensions = new Point3d(x, y, EmitterSizeZ.Value);
            }
        }
        /// <summary>
        /// Pitch and Heading set the orientation of the whole system and are written straight
        /// through, with no dependence on the emitter type.
        /// </summary>
        private double? _pitch;

        public double? Pitch
        {
            get { return _pitch; }
            set
            {
                _pitch = value;
                // When particle exists, the value must not be null, because Value throws
                // InvalidOperationException on a null nullable. The same holds for every
                // value-type setter below.
                if (particle != null)
                    particle.Pitch = (double)_pitch.Value;
                // The lambda reads Pitch when it is invoked. For example, after Pitch is set to 10
                // and then 20, running the delegate from either call writes 20.
                AddSymbolProty("Pitch", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.Pitch = (double)Pitch.Value;
                });
            }
        }
        private double? _heading;

        public double? Heading
        {
            get { return _heading; }
            set
            {
                _heading = value;
                if (particle != null)
                    particle.Heading = (double)_heading.Value;
                AddSymbolProty("Heading", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.Heading = (double)Heading.Value;
                });
            }
        }
        /// <summary>
        /// Gravity and the following float settings are copied unchanged; no range is enforced
        /// here.
        /// </summary>
        private float? _gravity;

        public float? Gravity
        {
            get { return _gravity; }
            set
            {
                _gravity = value;
                if (particle != null)
                    particle.Gravity = (float)_gravity.Value;
                AddSymbolProty("Gravity", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.Gravity = (float)Gravity.Value;
                });
            }
        }
        private float? _lifetime;

        public float? Lifetime
        {
            get { return _lifetime; }
            set
            {
                _lifetime = value;
                if (particle != null)
                    particle.Lifetime = (float)_lifetime.Value;
                AddSymbolProty("Lifetime", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.Lifetime = (float)Lifetime.Value;
                });
            }
        }
        /// <summary>
        /// Loop is applied like the others and is written as the plain bool from Value.
        /// </summary>
        private bool? _loop;

        public bool? Loop
        {
            get { return _loop; }
            set
            {
                _loop = value;
                if (particle != null)
                    particle.Loop = _loop.Value;
                AddSymbolProty("Loop", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.Loop = Loop.Value;
                });
            }
        }
        /// <summary>
        /// SizeInMeters is stored and forwarded as given; it is not used to convert any other value
        /// here.
        /// </summary>
        private bool? _sizeInMeters;

        public bool? SizeInMeters
        {
            get { return _sizeInMeters; }
            set
            {
                _sizeInMeters = value;
                if (particle != null)
                    particle.SizeInMeters = _sizeInMeters.Value;
                AddSymbolProty("SizeInMeters", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.SizeInMeters = SizeInMeters.Value;
                });
            }
        }
        /// <summary>
        /// The maximum and minimum particle life are set independently of each other; neither
        /// setter reads the other.
        /// </summary>
        private float? _maximumParticleLife;

        public float? MaximumParticleLife
        {
            get { return _maximumParticleLife; }
            set
            {
                _maximumParticleLife = value;
                if (particle != null)
                    particle.MaximumParticleLife = (float)_maximumParticleLife.Value;
                AddSymbolProty("MaximumParticleLife", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.MaximumParticleLife = (float)MaximumParticleLife.Value;
                });
            }
        }
        private float? _minimumParticleLife;

        public float? MinimumParticleLife
        {
            get { return _minimumParticleLife; }
            set
            {
                _minimumParticleLife = value;
                if (particle != null)
                    particle.MinimumParticleLife = (float)_minimumParticleLife.Value;
                AddSymbolProty("MinimumParticleLife", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.MinimumParticleLife = (float)MinimumParticleLife.Value;
                });
            }
        }
        /// <summary>
        /// The maximum and minimum speed are likewise forwarded separately, with no comparison
        /// between them.
        /// </summary>
        private float? _maximumSpeed;

        public float? MaximumSpeed
        {
            get { return _maximumSpeed; }
            set
            {
                _maximumSpeed = value;
                if (particle != null)
                    particle.MaximumSpeed = (float)_maximumSpeed.Value;
                AddSymbolProty("MaximumSpeed", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.MaximumSpeed = (float)MaximumSpeed.Value;
                });
            }
        }
        private float? _minimumSpeed;

        public float? MinimumSpeed
        {
            get { return _minimumSpeed; }
            set
            {
                _minimumSpeed = value;
                if (particle != null)
                    particle.MinimumSpeed = (float)_minimumSpeed.Value;
                AddSymbolProty("MinimumSpeed", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.MinimumSpeed = (float)MinimumSpeed.Value;
                });
            }
        }
        /// <summary>
        /// EmissionRate is forwarded unchanged, like the other float settings.
        /// </summary>
        private float? _emissionRate;

        public float? EmissionRate
        {
            get { return _emissionRate; }
            set
            {
                _emissionRate = value;
                if (particle != null)
                    particle.EmissionRate = (float)_emissionRate.Value;
                AddSymbolProty("EmissionRate", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.EmissionRate = (float)EmissionRate.Value;
                });
            }
        }
        /// <summary>
        /// EndScale and StartScale, the colours and the image sizes below follow the same store,
        /// apply and delegate steps.
        /// </summary>
        private float? _endScale;

        public float? EndScale
        {
            get { return _endScale; }
            set
            {
                _endScale = value;
                if (particle != null)
                    particle.EndScale = (float)_endScale.Value;
                AddSymbolProty("EndScale", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.EndScale = (float)EndScale.Value;
                });
            }
        }
        private float? _startScale;

        public float? StartScale
        {
            get { return _startScale; }
            set
            {
                _startScale = value;
                if (particle != null)
                    particle.StartScale = (float)_startScale.Value;
                AddSymbolProty("StartScale", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.StartScale = (float)StartScale.Value;
                });
            }
        }
        /// <summary>
        /// Color? lets "not set" be told apart from any real colour, including black or
        /// transparent.
        /// </summary>
        private Color? _endColor;

        public Color? EndColor
        {
            get { return _endColor; }
            set
            {
                _endColor = value;
                if (particle != null)
                    particle.EndColor = _endColor.Value;
                AddSymbolProty("EndColor", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.EndColor = EndColor.Value;
                });
            }
        }
        private Color? _startColor;

        public Color? StartColor
        {
            get { return _startColor; }
            set
            {
                _startColor = value;
                if (particle != null)
                    particle.StartColor = _startColor.Value;
                AddSymbolProty("StartColor", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.StartColor = StartColor.Value;
                });
            }
        }
        /// <summary>
        /// SizeF? is used so that an unset size differs from SizeF.Empty.
        /// </summary>
        private SizeF? _maximumImageSize;

        public SizeF? MaximumImageSize
        {
            get { return _maximumImageSize; }
            set
            {
                _maximumImageSize = value;
                if (particle != null)
                    particle.MaximumImageSize = _maximumImageSize.Value;
                AddSymbolProty("MaximumImageSize", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.MaximumImageSize = MaximumImageSize.Value;
                });
            }
        }
        private SizeF? _minimumImageSize;

        public SizeF? MinimumImageSize
        {
            get { return _minimumImageSize; }
            set
            {
                _minimumImageSize = value;
                if (particle != null)
                    particle.MinimumImageSize = _minimumImageSize.Value;
                AddSymbolProty("MinimumImageSize", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.MinimumImageSize = MinimumImageSize.Value;
                });
            }
        }
        /// <summary>
        /// Image is a reference type, so null is stored and forwarded without any Value call. The
        /// same Image object goes to particle and to every symbol the delegate receives.
        /// </summary>
        private Image _image;

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                if (particle != null)
                    particle.Image = _image;
                AddSymbolProty("Image", f =>
                {
                    ParticleSystemSymbol p = f as ParticleSystemSymbol;
                    p.Image = Image;
                });
            }
        }
        /// <summary>
        /// Loads the fields from an existing symbol. It writes only the backing fields, so particle
        /// is not updated and AddSymbolProty is not called.
        /// </summary>
        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            ParticleSystemSymbol psystem = symbol as ParticleSystemSymbol;
            // A symbol of another type leaves every field of this class as it was; only the base
            // data is loaded.
            if (psystem != null)
            {
                _mitter = psystem.Emitter;
                if (_mitter != null)
                {
                    // Only the size fields matching the emitter's type are filled. For example, a
                    // box fills W/H/Z and leaves EmitterSize as it was, and a cone fills
                    // EmitterSize with its Angle.
                    switch (_mitter.Type)
                    {
                        case EmitterType.BOX:
                            BoxEmitter b_emitter = _mitter as BoxEmitter;
                            _emitterSizeW = b_emitter.Dimensions.X;
                            _emitterSizeH = b_emitter.Dimensions.Y;
                            _emitterSizeZ = b_emitter.Dimensions.Z;
                            break;
                        case EmitterType.CIRCLE:
                            CircleEmitter c_emitter = _mitter as CircleEmitter;
                            _emitterSize = c_emitter.Radius;
                            break;
                        case EmitterType.SPHERE:
                            SphereEmitter s_emitter = _mitter as SphereEmitter;
                            _emitterSize = s_emitter.Radius;
                            break;
                        case EmitterType.CONE:
                            ConeEmitter cone_emitter = _mitter as ConeEmitter;
                            _emitterSize = cone_emitter.Angle;
                            break;
                    }
                }
                // The scalar settings are copied into the nullable fields, so after loading they
                // all hold a value.
                _pitch = psystem.Pitch;
                _heading = psystem.Heading;
                _gravity = psystem.Gravity;
                _lifetime = psystem.Lifetime;
                _loop = psystem.Loop;
                _sizeInMeters = psystem.SizeInMeters;
                _maximumParticleLife = psystem.MaximumParticleLife;
                _minimumParticleLife = psystem.MinimumParticleLife;
                _maximumSpeed = psystem.MaximumSpeed;
                _minimumSpeed = psystem.MinimumSpeed;
                _emissionRate = psystem.EmissionRate;
                _endScale = psystem.EndScale;
                _startScale = psystem.StartScale;
                _endColor = psystem.EndColor;
                _startColor = psystem.StartColor;
                _maximumImageSize = psystem.MaximumImageSize;
                _minimumImageSize = psystem.MinimumImageSize;
                _image = psystem.Image;
            }
        }
        /// <summary>
        /// Clears every field to null after the base clears its own. It does not touch particle or
        /// any emitter, so values already written stay in place.
        /// </summary>
        public override void SetValueNull()
        {
            base.SetValueNull();
            // Only the reference is dropped; the emitter object itself, possibly still used by a
            // symbol, is left unchanged.
            _mitter = null;
            _emitterSize = null;
            _emitterSizeW = null;
            _emitterSizeH = null;
            _emitterSizeZ = null;
            _pitch = null;
            _heading = null;
            _gravity = null;
            _lifetime = null;
            _loop = null;
            _sizeInMeters = null;
            _maximumParticleLife = null;
            _minimumParticleLife = null;
            _maximumSpeed = null;
            _minimumSpeed = null;
            _emissionRate = null;
            _endScale = null;
            _startScale = null;
            _endColor = null;
            _startColor = null;
            _maximumImageSize = null;
            _minimumImageSize = null;
            _image = null;
        }
    }
}
