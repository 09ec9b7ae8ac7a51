// Effekt1, pixel stage: picks TexMap0 to TexMap3 by the relative height, blending across the
// steps in TexStep, and shades the result by the height map.
uniform vec4 TexStep;
uniform sampler2D TexMap0;
uniform sampler2D TexMap1;
uniform sampler2D TexMap2;
uniform sampler2D TexMap3;
uniform sampler2D HeightMap;

varying vec2 Karte;
varying float Hoehe;

void main()
{
    vec4 Farbe = texture2D(TexMap0, Karte);
    Farbe = mix(Farbe, texture2D(TexMap1, Karte), smoothstep(TexStep.y - 0.05, TexStep.y + 0.05, Hoehe));
    Farbe = mix(Farbe, texture2D(TexMap2, Karte), smoothstep(TexStep.z - 0.05, TexStep.z + 0.05, Hoehe));
    Farbe = mix(Farbe, texture2D(TexMap3, Karte), smoothstep(TexStep.w - 0.05, TexStep.w + 0.05, Hoehe));
    Farbe.rgb *= 0.8 + 0.2 * texture2D(HeightMap, Karte).r;
    gl_FragColor = Farbe;
}
