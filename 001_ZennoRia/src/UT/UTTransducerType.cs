/*
 * Two transducer shapes, Round and Square; Round has value zero and is default.
 */
namespace ZennoRia.UT {
	public enum UTTransducerType { Round, Square };
}
