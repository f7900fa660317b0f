// Stand-in for the Otter engine's colliders: not Otter itself, written from the games' calls.
using System;

namespace Otter
{
    public abstract class Collider
    {
        public float X;
        public float Y;
        public Entity Entity;
        internal readonly int[] Tags;
        internal readonly float Width;
        internal readonly float Height;

        protected Collider(float width, float height, int[] tags)
        {
            this.Width = width;
            this.Height = height;
            this.Tags = tags;
        }

        // A collider with the tag, of another entity in the scene, that overlaps this one with its entity at (x, y).
        public Collider Collide(float x, float y, int tag)
        {
            foreach (Entity other in this.Entity.Scene.Entities)
            {
                Collider collider = other.Collider;
                // The asker counts only as its bounding box, so a GridCollider asking matches over
                // its whole area, unlike Otter, which tests its set tiles.
                if (other != this.Entity && collider != null && Array.IndexOf(collider.Tags, tag) >= 0
                    && collider.Overlaps(x + this.X, y + this.Y, this.Width, this.Height))
                    return collider;
            }
            return null;
        }

        internal abstract bool Overlaps(float left, float top, float width, float height);
    }

    public class BoxCollider : Collider
    {
        public BoxCollider(int width, int height, int[] tags) : base(width, height, tags)
        {
        }

        internal override bool Overlaps(float left, float top, float width, float height)
        {
            float x = this.Entity.X + this.X;
            float y = this.Entity.Y + this.Y;
            return left < x + this.Width && x < left + width && top < y + this.Height && y < top + height;
        }
    }

    // A grid of tiles over width x height pixels; its set tiles collide.
    public class GridCollider : Collider
    {
        private readonly bool[,] tiles;
        private readonly int tileWidth;
        private readonly int tileHeight;

        public GridCollider(int width, int height, int tileWidth, int tileHeight, params int[] tags) : base(width, height, tags)
        {
            this.tileWidth = tileWidth;
            this.tileHeight = tileHeight;
            this.tiles = new bool[width / tileWidth, height / tileHeight];
        }

        public void SetTile(int x, int y, bool collidable) => this.tiles[x, y] = collidable;

        internal override bool Overlaps(float left, float top, float width, float height)
        {
            left -= this.Entity.X + this.X;
            top -= this.Entity.Y + this.Y;
            int firstX = Math.Max(0, (int)Math.Floor(left / this.tileWidth));
            int firstY = Math.Max(0, (int)Math.Floor(top / this.tileHeight));
            int lastX = Math.Min(this.tiles.GetLength(0), (int)Math.Ceiling((left + width) / this.tileWidth));
            int lastY = Math.Min(this.tiles.GetLength(1), (int)Math.Ceiling((top + height) / this.tileHeight));
            for (int x = firstX; x < lastX; x++)
                for (int y = firstY; y < lastY; y++)
                    if (this.tiles[x, y])
                        return true;
            return false;
        }
    }
}
