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

            string chiffre64 = CryptoUtils.Encrypt64("secret");
            Assert.Equal("secret", CryptoUtils.Decrypt64(chiffre64));
            Assert.NotEqual(chiffre64, CryptoUtils.Encrypt64("secret2"));
        }

        [Fact]
        public void Dechiffrement_TexteEtranger_DonneChaineVide()
        {
            Assert.Equal("", CryptoUtils.Decrypt("ZZ12"));
            Assert.Equal("", CryptoUtils.Decrypt("00112233445566778899AABBCCDDEEFF"));
            Assert.Equal("", CryptoUtils.Decrypt64("pas du base64 !"));
        }
    }
}
