// Stand-in for the GeoScene.Data particle-emitter base (GeoScene globe engine, not served): the settings every emitter keeps, and its effectors.
using System.Collections.Generic;
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOParticleEmitter
    {
        private List<GSOParticleEffector> _effectors = new List<GSOParticleEffector>();

        public float AngleXYFix { get; set; }

        public float AngleXYRnd { get; set; }

        public float AngleXZFix { get; set; }

        public float AngleXZRnd { get; set; }

        public Color ColorRndStart { get; set; }

        public Color ColorRndEnd { get; set; }

        public float EmitPerSec { get; set; }

        public float GravityAcc { get; set; }

        public bool IsLumAdded { get; set; }

        public float LifeFix { get; set; }

        public float LifeRnd { get; set; }

        public float RotFix { get; set; }

        public float RotRnd { get; set; }

        public float RotVelFix { get; set; }

        public float RotVelRnd { get; set; }

        public float VelFix { get; set; }

        public float VelRnd { get; set; }

        public string TexturePath { get; set; }

        public GSOPoint2d SizeFix { get; private set; }

        public void SetSizeFix(float width, float height) => SizeFix = new GSOPoint2d(width, height);

        public void AddEffector(GSOParticleEffector effector) => _effectors.Add(effector);

        public int GetEffectorCount() => _effectors.Count;

        public GSOParticleEffector GetEffectorAt(int index) => _effectors[index];

        public GSOParticleEmitter Clone()
        {
            GSOParticleEmitter copy = (GSOParticleEmitter)MemberwiseClone();
            copy._effectors = new List<GSOParticleEffector>(_effectors);
            return copy;
        }
    }
}
