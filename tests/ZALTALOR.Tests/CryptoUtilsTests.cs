using Xunit;
using ZALTALOR.Core.Tools;

namespace ZALTALOR.Tests
{
    // Le mot de passe Sage chiffré par l'outil de configuration est déchiffré par ZaltaLor :
    // les deux programmes compilent le même CryptoUtils.
    public class CryptoUtilsTests
    {
        [Fact]
        public void MotDePasseSage_AllerRetour()
        {
            string chiffre = CryptoUtils.Encrypt("Mot de passe é=1;");
            Assert.Matches("^[0-9A-F]+$", chiffre);
            Assert.NotEqual("Mot de passe é=1;", chiffre);
            Assert.Equal("Mot de passe é=1;", CryptoUtils.Decrypt(chiffre));
        }

        [Fact]
        public void Dechiffrement_TexteEtranger_DonneChaineVide()
        {
            Assert.Equal("", CryptoUtils.Decrypt("ZZ12"));
            Assert.Equal("", CryptoUtils.Decrypt("00112233445566778899AABBCCDDEEFF"));
        }
    }
}
