// The kinds of on-screen button that k_BotonesResultado lays out.
public enum Boton
{
	kutu, yildiz, menu, repetir, siguiente, gaz, fren, vites, timer, pause, cameraa
}
