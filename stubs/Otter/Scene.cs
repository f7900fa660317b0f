// Stand-in for the Otter engine's Scene and Entity: not Otter itself, written from the games' calls.
// Entities join a scene at the start of its next update, update in joining order and leave at the
// end of the update in which they removed themselves.
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    public class Scene
    {
        public float CameraX;
        public float CameraY;
        internal readonly List<Entity> Entities = new List<Entity>();
        private readonly List<Entity> pending = new List<Entity>();
        private readonly List<Graphic> graphics = new List<Graphic>();

        /// <summary>
        /// Width and height are ignored here, unlike Otter, where they set the scene's size.
        /// </summary>
        public Scene(int width = 0, int height = 0)
        {
        }

        public float MouseX => Game.Instance.Input.MouseX + this.CameraX;
        public float MouseY => Game.Instance.Input.MouseY + this.CameraY;

        public T Add<T>(T entity) where T : Entity
        {
            entity.Scene = this;
            this.pending.Add(entity);
            return entity;
        }

        public void AddGraphic(Graphic graphic) => this.graphics.Add(graphic);

        public T GetEntity<T>() where T : Entity => this.Entities.OfType<T>().FirstOrDefault();
        public List<T> GetEntities<T>() where T : Entity => this.Entities.OfType<T>().ToList();

        public void CenterCamera(float x, float y)
        {
            this.CameraX = x - Game.Instance.HalfWidth;
            this.CameraY = y - Game.Instance.HalfHeight;
        }

        public virtual void Begin()
        {
        }

        public virtual void Update()
        {
        }

        // The scene's own graphics first, then the entities from the highest Layer to the lowest.
        public virtual void Render()
        {
            this.graphics.ForEach(graphic => Draw.Graphic(graphic, 0, 0));
            foreach (Entity entity in this.Entities.OrderByDescending(entity => entity.Layer))
                entity.Render();
        }

        internal void UpdateFrame()
        {
            List<Entity> joining = new List<Entity>(this.pending);
            this.pending.Clear();
            foreach (Entity entity in joining)
            {
                this.Entities.Add(entity);
                entity.Added();
            }
            this.Entities.ToList().ForEach(entity => entity.UpdateFrame());
            this.Update();
            this.Entities.RemoveAll(entity => entity.Removed);
        }
    }

    public class Entity
    {
        public float X;
        public float Y;
        public int Layer;
        public float Timer;
        public float LifeSpan;
        public Scene Scene;
        internal bool Removed;
        internal readonly List<Graphic> Graphics = new List<Graphic>();
        private Collider collider;

        /// <summary>
        /// The name is not stored, unlike Otter, whose Entity keeps it as its Name.
        /// </summary>
        public Entity(float x = 0, float y = 0, Graphic graphic = null, Collider collider = null, string name = "")
        {
            this.X = x;
            this.Y = y;
            if (graphic != null)
                this.AddGraphic(graphic);
            this.Collider = collider;
        }

        public Game Game => Game.Instance;
        public Input Input => Game.Instance.Input;

        public Graphic Graphic
        {
            get => this.Graphics.FirstOrDefault();
            set
            {
                this.Graphics.Clear();
                this.Graphics.Add(value);
            }
        }

        public Collider Collider
        {
            get => this.collider;
            set
            {
                this.collider = value;
                if (value != null)
                    value.Entity = this;
            }
        }

        public void AddGraphic(Graphic graphic) => this.Graphics.Add(graphic);

        public void AddGraphic(Graphic graphic, float x, float y)
        {
            graphic.X = x;
            graphic.Y = y;
            this.Graphics.Add(graphic);
        }

        public void AddPosition(Vector2 move) => this.AddPosition(move.X, move.Y);

        public void AddPosition(float x, float y)
        {
            this.X += x;
            this.Y += y;
        }

        public void SetHitbox(int width, int height, params int[] tags) => this.Collider = new BoxCollider(width, height, tags);

        public void RemoveSelf() => this.Removed = true;
        public void KillSelf() => this.Removed = true;

        public virtual void Added()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void Render()
        {
            this.Graphics.ForEach(graphic => Draw.Graphic(graphic, this.X, this.Y));
        }

        internal void UpdateFrame()
        {
            this.Timer++;
            this.Update();
            this.Graphics.ForEach(graphic => graphic.Update());
            if (this.LifeSpan > 0 && this.Timer >= this.LifeSpan)
                this.RemoveSelf();
        }
    }

    // Covers the screen with its colour at its Alpha, fading to nothing over its LifeSpan.
    public class Flash : Entity
    {
        public float Alpha = 1;
        private readonly Color color;

        public Flash(Color color)
        {
            this.color = color;
            this.Layer = int.MinValue;
        }

        public override void Render()
        {
            float fade = this.LifeSpan > 0 ? 1 - this.Timer / this.LifeSpan : 1;
            Color shown = new Color(this.color.R, this.color.G, this.color.B, this.Alpha * fade);
            Draw.Rectangle(this.Scene.CameraX, this.Scene.CameraY, this.Game.Width, this.Game.Height, shown);
        }
    }
}
