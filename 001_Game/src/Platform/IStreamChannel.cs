/*
 * Contract for reading and replacing input and output streams, reading a buffer stream, and
 * flushing.
 */
namespace Platform {
    public interface IStreamChannel {
        [System.Runtime.CompilerServices.SpecialName]
        B GetInput();
        System.IO.Stream GetOutput();
        System.IO.Stream GetBuffer();
        System.IO.Stream SetInput(System.IO.Stream stream);
        System.IO.Stream SetOutput(System.IO.Stream stream);
        void Flush();
    }
}
