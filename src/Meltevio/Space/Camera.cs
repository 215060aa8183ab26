/*
 * Draws a camera marker in its own frame: an 8-by-6 rectangle at z = -10, joined by four lines to
 * the origin. The result is a pyramid whose apex is the primitive's position.
 */
namespace Meltevio.Space
{
	public class Camera : Primitive
	{
		public Camera(Scene oScene) : base(oScene)
    	{}
		
		//	draw something in OpenGL to visualize the camera
		public override void Render()
		{
            // In LINES mode each two Vertex calls form one segment, so the first four pairs trace
            // the rectangle.
            Base.Begin( Base.BeginMode.LINES );
			
			Base.Color( 0.9f, 0.9f, 0.9f );
			
			Base.Vertex(  4,  -3, -10 );
			Base.Vertex(  4,   3, -10 );
			
			Base.Vertex(  4,   3, -10 );
			Base.Vertex( -4,   3, -10 );
			
			Base.Vertex( -4,   3, -10 );
			Base.Vertex( -4,  -3, -10 );
			
			Base.Vertex( -4,  -3, -10 );
			Base.Vertex(  4,  -3, -10 );
			
			Base.Vertex(  4,  -3, -10 );
			Base.Vertex(  0,   0,  -0 );
			
			Base.Vertex(  4,   3, -10 );
			Base.Vertex(  0,   0,  -0 );
			
			Base.Vertex( -4,   3, -10 );
			Base.Vertex(  0,   0,  -0 );
			
			Base.Vertex( -4,  -3, -10 );
			Base.Vertex(  0,   0,  -0 );
			
			Base.End();
		}
	}
}
