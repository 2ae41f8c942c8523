// Stand-in for GeoScene.Data.GSOGeoParticle (GeoScene globe engine, not served): a particle effect (fire, smoke) holding its emitters; nothing is drawn.
using System.Collections.Generic;

namespace GeoScene.Data
{
    public class GSOGeoParticle : GSOGeoEntity
    {
        private List<GSOParticleEmitter> _emitters = new List<GSOParticleEmitter>();

        public GSOGeoParticle() : base(GSOGeometryType.GEO_PARTICLE)
        {
        }

        public int TimerInterval { get; set; }

        public void AddEmitter(GSOParticleEmitter emitter) => _emitters.Add(emitter);

        public int GetEmitterCount() => _emitters.Count;

        public GSOParticleEmitter GetEmitterAt(int index) => _emitters[index];
        protected override void CopyParts()
        {
            _emitters = _emitters.ConvertAll(e => e.Clone());
        }
    }
}
