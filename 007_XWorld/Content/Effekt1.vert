// Effekt1, vertex stage: places the landscape and hands on its height relative to MapMax.
uniform mat4 World;
uniform mat4 View;
uniform mat4 Projection;
uniform float MapMax;

attribute vec4 Position0;
attribute vec2 TextureCoordinate0;

varying vec2 Karte;
varying float Hoehe;

void main()
{
    gl_Position = Position0 * World * View * Projection;
    // XNA's projection gives depth 0..1, OpenGL clips at -1..1.
    gl_Position.z = gl_Position.z * 2.0 - gl_Position.w;
    Karte = TextureCoordinate0;
    Hoehe = Position0.y / MapMax;
}
