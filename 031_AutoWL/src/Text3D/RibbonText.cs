/*
 * Builds the side wall of extruded 3D text for one closed outline. Each outline point becomes a
 * front vertex at z 0 and a back vertex at -Depth, and each pair of neighbouring columns is
 * stitched into a quad of two triangles. Everything is appended to the mesh collections, so
 * current offsets the indices past vertices added by earlier figures.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AutoWL.Text3D
{
    /// <summary>
    /// Represents geometry forming a 3D text.
    /// </summary>
    public class RibbonText : GeometryTextBase
    {
        protected override void ProcessFigure(
            CircularList<Point> list,
            Point3DCollection vertices,
            Vector3DCollection normals,
            Int32Collection indices,
            PointCollection textures)
        {
            int current = vertices.Count;

            // The loop runs Count+1 times. list[Count] wraps to point 0, which closes the wall
            // with a seam column whose texture u is 1 instead of 0. Three points give 8 vertices
            // and 6 triangles.
            for (int i = 0; i <= list.Count; i++)
            {
                Point vec = list[i];
                Point v0 = new Point(vec.X, vec.Y);
                vertices.Add(new Point3D(v0.X, v0.Y, 0d));
                vertices.Add(new Point3D(v0.X, v0.Y, -Depth));

                textures.Add(new Point((double)i / (list.Count), 0d));
                textures.Add(new Point((double)i / (list.Count), 1d));

                if (i < list.Count)
                {
                    indices.Add(current + i * 2);
                    indices.Add(current + i * 2 + 2);
                    indices.Add(current + i * 2 + 1);

                    indices.Add(current + i * 2 + 1);
                    indices.Add(current + i * 2 + 2);
                    indices.Add(current + i * 2 + 3);
                }
            }
        }
    }
}
