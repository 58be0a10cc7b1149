const test = require('node:test');
const assert = require('node:assert');
const path = require('node:path');
const { chromium } = require('playwright-core');

test('page text is set and read back as SetText and GetText do', async () => {
  const browser = await chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--no-sandbox'] });
  try {
    const page = await browser.newPage();
    await page.goto('file://' + path.resolve('bin/Debug/net48/scriptscontent/monaco-editor-0.34.1/website/index.html'));
    await page.evaluate('editor.setValue("it\\u0027s \\"x\\"\\nline")');
    assert.strictEqual(await page.evaluate('editor.getValue()'), 'it\'s "x"\nline');
  } finally {
    await browser.close();
  }
});
