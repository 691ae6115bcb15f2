// End-to-end tests of the example site in headless Chromium. The site is started here, on
// 127.0.0.1, with example/start; window.print is replaced by a recorder of #VBReport_PrintBody:
// its markup, and the text that it shows.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { spawn } = require('node:child_process');
const path = require('node:path');
const { chromium } = require('playwright-core');

const port = process.env.TEST_PORT || '18080';
const base = `http://127.0.0.1:${port}/`;
let site, browser;

before(async () => {
    site = spawn(path.join(__dirname, '../../example/start'), {
        env: { ...process.env, PORT: port, FASTCGI_PORT: process.env.TEST_FASTCGI_PORT || '19000' },
        stdio: ['ignore', 'pipe', 'inherit'],
        detached: true,
    });
    await new Promise((resolve, reject) => {
        site.stdout.on('data', data => { if (String(data).includes(base)) resolve(); });
        site.on('exit', code => reject(new Error(`example/start exited with ${code}`)));
    });
    browser = await chromium.launch({
        executablePath: '/usr/bin/chromium',
        args: ['--no-sandbox', '--disable-gpu', '--disable-background-networking', '--disable-component-update', '--disable-sync', '--no-first-run'],
    });
});

after(async () => {
    if (browser) await browser.close();
    if (site) process.kill(-site.pid);
});

async function open(name) {
    const page = await browser.newPage();
    const errors = [];
    page.on('pageerror', error => errors.push(error.message));
    page.errors = errors;
    await page.addInitScript(() => {
        window.printed = [];
        window.print = () => {
            const body = document.getElementById('VBReport_PrintBody');
            window.printed.push({ html: body.innerHTML, text: body.innerText.trim().replace(/\s+/g, ' ') });
        };
    });
    // The site answers 502 until fastcgi-mono-server4 listens; the first page compiles slowly.
    for (let tries = 0; ; tries++) {
        const response = await page.goto(base + name, { timeout: 120000 }).catch(() => null);
        if (response && response.ok()) return page;
        if (tries >= 30) throw new Error(`${name} did not load`);
        await new Promise(resolve => setTimeout(resolve, 1000));
    }
}

async function shown(page) {
    return {
        box: await page.inputValue('#viewer_textboxPage'),
        label: await page.textContent('#viewer_labelTotalPage'),
        text: (await page.textContent('#viewer_PrintParent')).trim(),
    };
}

async function postBack(page, action) {
    await Promise.all([page.waitForNavigation(), action()]);
}

// Mono marks a disabled ImageButton with the aspNetDisabled class instead of the attribute.
const disabled = (page, button) => page.$eval('#viewer_button' + button,
    element => element.disabled || element.classList.contains('aspNetDisabled'));

test('the toolbar buttons page through the report, the first click included', async () => {
    const page = await open('Default.aspx');
    assert.deepStrictEqual(await shown(page), { box: '1', label: ' / 3', text: 'Example report, page 1' });
    assert.ok(await disabled(page, 'First') && await disabled(page, 'Prev'));

    await postBack(page, () => page.click('#viewer_buttonNext'));
    assert.strictEqual((await shown(page)).text, 'Example report, page 2');
    assert.ok(!await disabled(page, 'First') && !await disabled(page, 'Next'));

    await postBack(page, () => page.click('#viewer_buttonLast'));
    assert.deepStrictEqual(await shown(page), { box: '3', label: ' / 3', text: 'Example report, page 3' });
    assert.ok(await disabled(page, 'Next') && await disabled(page, 'Last'));

    await postBack(page, () => page.click('#viewer_buttonPrev'));
    assert.strictEqual((await shown(page)).text, 'Example report, page 2');
    await postBack(page, () => page.click('#viewer_buttonFirst'));
    assert.strictEqual((await shown(page)).text, 'Example report, page 1');
});

test('a typed page number is read by the page box rules', async () => {
    const page = await open('Default.aspx');
    const type = async text => {
        await page.fill('#viewer_textboxPage', text);
        await postBack(page, () => page.press('#viewer_textboxPage', 'Tab'));
        return (await shown(page)).text;
    };
    assert.strictEqual(await type('2 / 3'), 'Example report, page 2');
    assert.strictEqual(await type(''), 'Example report, page 2');
    assert.strictEqual(await type('abc'), 'Example report, page 2');
    assert.strictEqual(await type('p1a2'), 'Example report, page 3');
    assert.strictEqual(await type('0'), 'Example report, page 1');
});

test('print current prints the shown page alone and restores the view', async () => {
    const page = await open('Default.aspx');
    await postBack(page, () => page.click('#viewer_buttonNext'));
    await page.click('#viewer_buttonPrintCurrent');

    const printed = await page.evaluate(() => window.printed);
    assert.strictEqual(printed.length, 1);
    assert.strictEqual(printed[0].text, 'Example report, page 2');
    assert.strictEqual(await page.$$eval('#VBReport_PrintBody, .VBReport_PageOff', elements => elements.length), 0);
    assert.strictEqual((await shown(page)).text, 'Example report, page 2');
});

test('print all posts back and prints every page, one per sheet', async () => {
    const page = await open('Default.aspx');
    await postBack(page, () => page.click('#viewer_buttonPrintAll'));
    await page.waitForFunction(() => window.printed.length > 0);

    const printed = await page.evaluate(() => window.printed);
    assert.strictEqual(printed.length, 1);
    assert.strictEqual(printed[0].text, 'Example report, page 1 Example report, page 2 Example report, page 3');
    assert.strictEqual(printed[0].html.match(/class="VBReport_PageBreak"/g).length, 2);
    assert.strictEqual(await page.$$eval('#VBReport_PrintAllBody, #VBReport_PrintBody, .VBReport_PageOff', elements => elements.length), 0);
    assert.deepStrictEqual(page.errors, []);
});

test('with a ScriptManager the client control pages and prints with no postback', async () => {
    const page = await open('Ajax.aspx');
    await page.evaluate(() => { window.loadedOnce = true; });
    const visible = () => page.$$eval('#viewer_PrintParent > div', pages => pages.map(div => div.style.display));

    assert.deepStrictEqual(await visible(), ['block', 'none', 'none']);
    assert.strictEqual(await page.inputValue('#viewer_textboxPage'), '1');
    assert.ok(await disabled(page, 'First') && await disabled(page, 'Prev') && !await disabled(page, 'Next'));

    await page.click('#viewer_buttonNext');
    assert.deepStrictEqual(await visible(), ['none', 'block', 'none']);
    await page.click('#viewer_buttonLast');
    assert.deepStrictEqual(await visible(), ['none', 'none', 'block']);
    assert.ok(await disabled(page, 'Next') && await disabled(page, 'Last') && !await disabled(page, 'Prev'));
    await page.click('#viewer_buttonFirst');
    assert.strictEqual(await page.inputValue('#viewer_textboxPage'), '1');

    await page.fill('#viewer_textboxPage', 'p0a2');
    await page.press('#viewer_textboxPage', 'Enter');
    assert.deepStrictEqual(await visible(), ['none', 'block', 'none']);
    await page.fill('#viewer_textboxPage', 'abc');
    await page.press('#viewer_textboxPage', 'Tab');
    assert.strictEqual(await page.inputValue('#viewer_textboxPage'), '2');
    await page.click('#viewer_buttonPrev');
    assert.deepStrictEqual(await visible(), ['block', 'none', 'none']);

    await page.click('#viewer_buttonPrintCurrent');
    await page.click('#viewer_buttonPrintAll');
    const [current, all] = await page.evaluate(() => window.printed);
    assert.strictEqual(current.text, 'Example report, page 1');
    assert.strictEqual(all.text, 'Example report, page 1 Example report, page 2 Example report, page 3');
    assert.strictEqual(all.html.match(/class="VBReport_PageBreak"/g).length, 2);
    assert.strictEqual(await page.$$eval('#VBReport_PrintBody, .VBReport_PageOff', elements => elements.length), 0);
    assert.ok(await page.evaluate(() => window.loadedOnce));
    assert.deepStrictEqual(page.errors, []);
});
