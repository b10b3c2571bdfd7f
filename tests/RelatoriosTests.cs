using BusinessLab.Reports;
using Xunit;

namespace Tests
{
    public class RelatoriosTests
    {
        [Fact]
        public void CadaRelatorio_Constroi()
        {
            Assert.NotNull(new relfaturamentoanalise());
            Assert.NotNull(new relcertficadoefanunicob());
            Assert.NotNull(new relsubcertificadotalraniabioasa());
            Assert.NotNull(new relsubcertificado15b());
            Assert.NotNull(new relsubcertificadotalrania2b());
            Assert.NotNull(new relsubcertificadotalraniab());
            Assert.NotNull(new relsubcertificadotalraniasolosb());
        }
    }
}
